using DocumentFormat.OpenXml.Wordprocessing;

namespace VeldaNex.Core.Export;

public static partial class HandoverNotesExporter
{
    /// <summary>Appends one single-run paragraph; size is in half-points, as Word stores it.</summary>
    private static void AddParagraph(string text, bool bold, int size, Body body)
    {
        // Bold is set explicitly to false rather than omitted so the run does not inherit bold.
        var properties = new RunProperties(bold ? new Bold() : new Bold { Val = false }, new FontSize { Val = size.ToString() });
        body.Append(new Paragraph(new Run(properties, new Text(text) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
    }
}
