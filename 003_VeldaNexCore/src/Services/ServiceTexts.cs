namespace VeldaNex.Core.Services;

/// <summary>Application folder name under Documents.</summary>
public static class AppTexts
{
    public const string ConfigFolderName = "VeldaNex";
}

/// <summary>Texts of the well output folder and printed summary.</summary>
public static class WellTexts
{
    public const string OutputFolderLabel = "Reports";
    public const string OutputDirectoryInvalid = "The output folder path is not valid.";
    public const string NotFilled = "(not filled)";
}

/// <summary>Printed-summary labels.</summary>
public static class Lbl
{
    public const string Remarks = "Remarks:";
}
