namespace PDFMover.Classes
{
    /// <summary>
    /// Registry hives by full name and short alias. Every value is distinct, because the aliases
    /// are separate case labels in RegistryClass.
    /// </summary>
    public enum RegRootKeys
    {
        HKEY_CLASSES_ROOT,
        HKCR,
        HKEY_CURRENT_USER,
        HKCU,
        HKEY_LOCAL_MACHINE,
        HKLM,
        HKEY_CURRENT_CONFIG,
        HKCC,
    }
}
