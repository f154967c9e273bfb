/*
 * Builds the row templates that RecapPage uses to lay out its list items, with one builder for
 * each row layout. Each DataTemplate factory creates a new Grid and new labels every time the
 * template creates content, so no controls are shared between rows. Text comes through string
 * binding paths on the item's binding context, so those names must match properties on the bound
 * item type; a misspelled path leaves the cell empty instead of throwing. Colors use dynamic
 * resource keys, so rows follow runtime changes to those entries.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Services;

namespace App.Client.Maui.Views;

public partial class RecapPage : ContentPage, IOverlayContentPage
{
    /// <summary>
    /// Two columns: the test label fills the star column and the amount sits right-aligned in a
    /// fixed 100-unit column.
    /// </summary>
    private DataTemplate BuildSummaryRow() => new DataTemplate(() => 
    {
        var grid = new Grid 
        { 
            ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = 100 } },
            Padding = new Thickness(6, 4)
        };
        // A dynamic resource rather than a fixed color, so the background picks up a later
        // replacement of the Grey100 entry.
        grid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Grey100");
        
        var testNom = new Label { FontSize = 12 }; 
        testNom.SetBinding(Label.TextProperty, "LibelleTest");
        
        var resultat = new UnitLabel { FontSize = 12, HorizontalTextAlignment = TextAlignment.End };
        Grid.SetColumn(resultat, 1);
        resultat.SetDynamicResource(Label.TextColorProperty, "Grey900");
        // UnitLabel takes its text through BaseTextProperty, not Label.TextProperty. IsMoney is
        // then set directly on the instance, so it is the same for every row and not driven by the
        // item.
        resultat.SetBinding(UnitLabel.BaseTextProperty, "ResultatFormate");
        resultat.IsMoney = true;
        
        grid.Children.Add(testNom);
        grid.Children.Add(resultat);
        return grid;
    });
    
    /// <summary>
    /// The fixed columns total 80+48+72+80 = 280 units, plus 8 of horizontal padding. The
    /// description column gets whatever width remains, so on a narrow page it shrinks first.
    /// </summary>
    private DataTemplate BuildDetailRow() => new DataTemplate(() => 
    {
        var grid = new Grid 
        { 
            ColumnDefinitions = { 
                new ColumnDefinition { Width = 80 },
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 48 },
                new ColumnDefinition { Width = 72 },
                new ColumnDefinition { Width = 80 }
            },
            Padding = new Thickness(4, 3)
        };
        
        // There is no Grid.SetColumn call here because column 0 is the default, which puts the
        // type text in the first 80-unit column.
        var typeColor = new Label { FontSize = 11 }; 
        typeColor.SetBinding(Label.TextProperty, "TypeExercice");
        typeColor.SetDynamicResource(Label.TextColorProperty, "Grey700");
        
        var description = new Label { FontSize = 11 };
        Grid.SetColumn(description, 1);
        description.SetBinding(Label.TextProperty, "DescriptionExercice");
        description.SetDynamicResource(Label.TextColorProperty, "Grey700");
        
        var repetitions = new Label { FontSize = 11 };
        Grid.SetColumn(repetitions, 2);
        repetitions.SetBinding(Label.TextProperty, "RepetitionsFormatees");
        repetitions.SetDynamicResource(Label.TextColorProperty, "Grey900");
        
        var score = new Label { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
        Grid.SetColumn(score, 3);
        score.SetBinding(Label.TextProperty, "ScoreObtenu");
        score.SetDynamicResource(Label.TextColorProperty, "Grey900");
        
        // The gains column reuses the summary row's pattern, with text bound via BaseTextProperty
        // and IsMoney set per instance.
        var gains = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
        Grid.SetColumn(gains, 4);
        gains.SetDynamicResource(Label.TextColorProperty, "Grey900");
        gains.SetBinding(UnitLabel.BaseTextProperty, "GainsObtenusFormate");
        gains.IsMoney = true;
        
        grid.Children.Add(typeColor);
        grid.Children.Add(description);
        grid.Children.Add(repetitions);
        grid.Children.Add(score);
        grid.Children.Add(gains);
        return grid;
    });
    
    /// <summary>
    /// This layout and its bindings match BuildAmountRow: both bind LibelleTest and ValeurArgument
    /// and set QuantityProperty. A change meant for both rows must be made in both builders.
    /// </summary>
    private DataTemplate BuildQuantityRow() => new DataTemplate(() => 
    {
        var grid = new Grid 
        { 
            ColumnDefinitions = { 
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 72 }
            },
            Padding = new Thickness(4, 3)
        };
        
        var argument = new Label { FontSize = 11 } ; 
        argument.SetBinding(Label.TextProperty, "LibelleTest");
        
        var scoreValue = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End }; 
        Grid.SetColumn(scoreValue, 1);
        scoreValue.SetDynamicResource(Label.TextColorProperty, "Grey900");
        scoreValue.SetBinding(UnitLabel.BaseTextProperty, "ValeurArgument");
        // QuantityProperty is assigned the string "1" with SetValue instead of a binding, so every
        // row gets the same value whatever the item holds.
        scoreValue.SetValue(UnitLabel.QuantityProperty, "1");
        
        grid.Children.Add(argument);
        grid.Children.Add(scoreValue);
        return grid;
    });
    
    /// <summary>
    /// This builder has the same two-column layout as the quantity row, with a star column for the
    /// label and a fixed 72-unit column for the right-aligned value.
    /// </summary>
    private DataTemplate BuildAmountRow() => new DataTemplate(() => 
    {
        var grid = new Grid 
        { 
            ColumnDefinitions = { 
                new ColumnDefinition { Width = GridLength.Star },
                new ColumnDefinition { Width = 72 }
            },
            Padding = new Thickness(4, 3)
        };
        
        var label = new Label { FontSize = 11 };
        label.SetBinding(Label.TextProperty, "LibelleTest");
        
        var value = new UnitLabel { FontSize = 11, HorizontalTextAlignment = TextAlignment.End };
        Grid.SetColumn(value, 1);
        value.SetDynamicResource(Label.TextColorProperty, "Grey900");
        value.SetBinding(UnitLabel.BaseTextProperty, "ValeurArgument");
        value.SetValue(UnitLabel.QuantityProperty, "1");
        
        grid.Children.Add(label);
        grid.Children.Add(value);
        return grid;
    });
}
