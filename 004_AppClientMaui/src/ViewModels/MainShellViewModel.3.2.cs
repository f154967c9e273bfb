/*
 * Handles tab switching and rebuilds the shell's menu model. SelectTab ignores blank or unchanged
 * tab names and calls SheetEditHelper.CommitFocusedEntries before it changes SelectedTab.
 * RebuildMenu clears MenuGroups and refills it from scratch. It takes a snapshot of report, well,
 * lock and output state, and of the settings flag read through settingsStore. Every entry's
 * IsEnabled is a plain bool fixed at build time, so the menu stays in step with the state only if
 * RebuildMenu is called again after that state changes.
 */
using App.Client.Maui.Controls;
using App.Client.Maui.Localization;
using App.Client.Maui.Ui;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Resources;

namespace App.Client.Maui.ViewModels;

public partial class MainShellViewModel : ObservableObject
{
    /// <summary>
    /// The CommunityToolkit source generator turns this Task-returning method into a generated
    /// SelectTabCommand, which passes its command parameter through to the method.
    /// </summary>
    [RelayCommand]
    private Task SelectTab(object? parameter)
    {
        // The parameter can be any object. Its ToString text is used as the tab name, and a null
        // parameter gives a null name.
        var name = parameter?.ToString();

        // Blank names and the current tab are ignored. The comparison ignores case, so "x" against
        // a SelectedTab of "X" returns early without committing anything.
        if (string.IsNullOrWhiteSpace(name)
            || string.Equals(name, SelectedTab, StringComparison.OrdinalIgnoreCase))
        {
            return Task.CompletedTask;
        }

        // This runs before SelectedTab changes, so it acts while the tab being left is still the
        // selected one.
        SheetEditHelper.CommitFocusedEntries();

        SelectedTab = name;
        // All the work is synchronous, so a completed task is returned only to fit the async
        // command shape.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Each flag is read once into a local, so every entry in a single rebuild sees the same state.
    /// </summary>
    private void RebuildMenu()
    {
        var localization = localizationService;
        var hasReport = HasReportSelected;
        var hasWell = currentWell is not null;
        // Editing needs both a selected report and an unlocked one. If either is missing, every
        // entry gated on canEdit is disabled.
        var canEdit = hasReport && !IsReportLocked;
        // One menu entry shows one of two labels, chosen by IsReportLocked, so that entry's title
        // flips when the lock state changes.
        var lockTitle = IsReportLocked
            ? localization.Get(StringTable.SC())
            : localization.Get(StringTable.Sb());

        // The settings are loaded on every rebuild, and MudAiEnabled is assigned before the groups
        // are built, so the conditional group below uses the freshly loaded value.
        MudAiEnabled = settingsStore.Load().EnableMudAi;
        // The collection is cleared first, so repeated rebuilds replace the groups instead of
        // appending duplicates.
        MenuGroups.Clear();

        // This group's entries come from BuildLicenseEntries, so they vary with
        // ShowPurchaseLicenseMenu.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.Sc()),
            Entries = BuildLicenseEntries(localization)
        });

        // Most entries here gate on hasWell (currentWell not null). The nested entry carries no
        // ActionId and holds two children, and its second child gates on HasWellSelected instead.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.SD()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.Sd()), ActionId = StringTable.SE(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.Se()), ActionId = StringTable.SF() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sf()), ActionId = StringTable.SG(), IsEnabled = hasWell },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.Sg()), ActionId = StringTable.SH() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sh()), ActionId = StringTable.SI() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Si()), ActionId = StringTable.SJ() },
                new ShellMenuEntry
                {
                    Title = localization.Get(StringTable.Sj()),
                    Children =
                    [
                        new ShellMenuEntry { Title = localization.Get(StringTable.SK()), ActionId = StringTable.Sk() },
                        new ShellMenuEntry { Title = localization.Get(StringTable.SL()), ActionId = StringTable.Sl(), IsEnabled = HasWellSelected }
                    ]
                }
            ]
        });

        // The two navigation entries call FindReportAtOffset with 1 and -1. Each is enabled only
        // when a report is selected and that lookup returns non-null for its offset.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.SM()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.Sm()), ActionId = StringTable.SN() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sn()), ActionId = StringTable.SO(), IsEnabled = canEdit },
                new ShellMenuEntry { Title = localization.Get(StringTable.So()), ActionId = StringTable.SP(), IsEnabled = hasReport },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sp()), ActionId = StringTable.SQ(), IsEnabled = hasReport && IsShowingOutput },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sq()), ActionId = StringTable.SR(), IsEnabled = canEdit },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.Sr()), ActionId = StringTable.SS(), IsEnabled = hasReport && FindReportAtOffset(1) is not null },
                new ShellMenuEntry { Title = localization.Get(StringTable.Ss()), ActionId = StringTable.ST(), IsEnabled = hasReport && FindReportAtOffset(-1) is not null },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = lockTitle, ActionId = StringTable.St(), IsEnabled = hasReport },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.SU()), ActionId = StringTable.Su(), IsEnabled = canEdit }
            ]
        });

        // This group reuses the titles So and Sp from the previous group but pairs them with
        // different ActionIds, so entries with the same labels dispatch different actions.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.SV()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.So()), ActionId = StringTable.Sv(), IsEnabled = hasReport },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sp()), ActionId = StringTable.SW(), IsEnabled = hasReport && IsShowingOutput },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.Sw()), ActionId = StringTable.SX() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sx()), ActionId = StringTable.SY(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.Sy()), ActionId = StringTable.SZ(), IsEnabled = hasWell },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.Sz()), ActionId = StringTable.sA() }
            ]
        });

        // The spread adds the sD and sE entries only when OperatingSystem.IsWindows() is true. On
        // other systems the empty array adds nothing, and the separator follows the sc entry
        // directly.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.sa()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.sB()), ActionId = StringTable.sb() },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.sC()), ActionId = StringTable.sc() },
                .. (OperatingSystem.IsWindows()
                    ? new ShellMenuEntry[]
                    {
                        new ShellMenuEntry { Title = localization.Get(StringTable.sD()), ActionId = StringTable.sd() },
                        new ShellMenuEntry { Title = localization.Get(StringTable.sE()), ActionId = StringTable.se() }
                    }
                    : Array.Empty<ShellMenuEntry>()),
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.sF()), ActionId = StringTable.sf() },
                new ShellMenuEntry { Title = localization.Get(StringTable.sG()), ActionId = StringTable.sg() },
                new ShellMenuEntry { Title = localization.Get(StringTable.sH()), ActionId = StringTable.sh() },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.sI()), ActionId = StringTable.si() },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.sJ()), ActionId = StringTable.sj() },
                new ShellMenuEntry { Title = localization.Get(StringTable.sK()), ActionId = StringTable.sk() }
            ]
        });

        // The group is added only when the loaded setting is on. With it on, RebuildMenu produces
        // nine groups; with it off, eight, and the later groups shift up by one.
        if (MudAiEnabled)
        {
            // Every entry in this group needs a selected report, and the sn and so entries also
            // need canEdit.
            MenuGroups.Add(new ShellMenuGroup
            {
                Title = localization.Get(StringTable.KZ()),
                Entries =
                [
                    new ShellMenuEntry { Title = localization.Get(StringTable.sL()), ActionId = StringTable.sl(), IsEnabled = hasReport },
                    new ShellMenuEntry { Title = localization.Get(StringTable.sM()), ActionId = StringTable.sm(), IsEnabled = hasReport },
                    CreateSeparatorEntry(),
                    new ShellMenuEntry { Title = localization.Get(StringTable.sN()), ActionId = StringTable.sn(), IsEnabled = hasReport && canEdit },
                    new ShellMenuEntry { Title = localization.Get(StringTable.sO()), ActionId = StringTable.so(), IsEnabled = hasReport && canEdit },
                    new ShellMenuEntry { Title = localization.Get(StringTable.sP()), ActionId = StringTable.sp(), IsEnabled = hasReport },
                    CreateSeparatorEntry(),
                    new ShellMenuEntry { Title = localization.Get(StringTable.sQ()), ActionId = StringTable.sq(), IsEnabled = hasReport },
                    new ShellMenuEntry { Title = localization.Get(StringTable.sR()), ActionId = StringTable.sr(), IsEnabled = hasReport }
                ]
            });
        }

        // Entries in this group gate on hasWell, except sU, which is always enabled, and sV, which
        // needs a selected report.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.sS()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.ss()), ActionId = StringTable.sT(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.st()), ActionId = StringTable.sU() },
                new ShellMenuEntry { Title = localization.Get(StringTable.su()), ActionId = StringTable.sV(), IsEnabled = hasReport },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.sv()), ActionId = StringTable.sW(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.sw()), ActionId = StringTable.sX(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.sx()), ActionId = StringTable.sY(), IsEnabled = hasWell },
                new ShellMenuEntry { Title = localization.Get(StringTable.sy()), ActionId = StringTable.sZ(), IsEnabled = hasWell }
            ]
        });

        // Neither entry sets IsEnabled, so both are built with the ShellMenuEntry default for that
        // property.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.kA()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.sz()), ActionId = StringTable.TA() },
                new ShellMenuEntry { Title = localization.Get(StringTable.Ta()), ActionId = StringTable.TB() }
            ]
        });

        // This is the final group, added after all the conditional ones, so it is always last in
        // MenuGroups.
        MenuGroups.Add(new ShellMenuGroup
        {
            Title = localization.Get(StringTable.Tb()),
            Entries =
            [
                new ShellMenuEntry { Title = localization.Get(StringTable.TC()), ActionId = StringTable.Tc() },
                new ShellMenuEntry { Title = localization.Get(StringTable.TD()), ActionId = StringTable.Td() },
                new ShellMenuEntry { Title = localization.Get(StringTable.TE()), ActionId = StringTable.Te() },
                CreateSeparatorEntry(),
                new ShellMenuEntry { Title = localization.Get(StringTable.TF()), ActionId = StringTable.Tf() }
            ]
        });
    }

    /// <summary>
    /// A separator sets only IsSeparator and has no Title or ActionId. A fresh instance is created
    /// for each use, so no entry object is shared between positions.
    /// </summary>
    private static ShellMenuEntry CreateSeparatorEntry()
    {
        return new ShellMenuEntry { IsSeparator = true };
    }

    /// <summary>
    /// The list starts with two entries. The second takes its Title straight from StringTable
    /// without going through localization, so it shows the same text in every language.
    /// </summary>
    private List<ShellMenuEntry> BuildLicenseEntries(ILocalizationService localization)
    {
        var entries = new List<ShellMenuEntry>
        {
            new ShellMenuEntry { Title = localization.Get(StringTable.TG()), ActionId = StringTable.Tg() },
            new ShellMenuEntry { Title = StringTable.TH(), ActionId = StringTable.Th() }
        };

        // The purchase entry and its separator are appended together, so the list holds 4 entries
        // when ShowPurchaseLicenseMenu is true and 2 otherwise.
        if (ShowPurchaseLicenseMenu)
        {
            entries.Add(CreateSeparatorEntry());
            entries.Add(new ShellMenuEntry { Title = StringTable.TI(), ActionId = StringTable.Ti() });
        }

        return entries;
    }
}
