/// <summary>
/// Language codes held in Localization.lang.
/// </summary>
public static class Language
{
    public const int English = 2;
    public const int Italian = 3;
    public const int Spanish = 4;
    public const int Russian = 5;
    public const int Japanese = 6;
    public const int Chinese = 7;
    public const int German = 8;
    public const int French = 9;
    public const int Korean = 10;
    public const int Portuguese = 11;
}
