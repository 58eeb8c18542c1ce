using System;
using Microsoft.Win32;

/// <summary>
/// Reads and writes the program's settings under HKEY_CURRENT_USER.
/// </summary>
internal static class RegistryHelper
{
    /// <summary>
    /// Open an existing key read-only; null when the key is not there.
    /// </summary>
    public static RegistryKey OpenKey(string path)
    {
        return Registry.CurrentUser.OpenSubKey(path);
    }

    /// <summary>
    /// Open an existing key for writing; null when the key is not there.
    /// </summary>
    public static RegistryKey OpenWritableKey(string path)
    {
        return Registry.CurrentUser.OpenSubKey(path, true);
    }

    /// <summary>
    /// Open a key for writing, making it first when it is not there.
    /// </summary>
    public static RegistryKey CreateKey(string path)
    {
        return Registry.CurrentUser.CreateSubKey(path);
    }

    public static string GetValue(RegistryKey key, string name)
    {
        // A missing value comes back as an empty string.
        return Convert.ToString(key.GetValue(name));
    }

    public static void SetValue(RegistryKey key, string name, string value)
    {
        key.SetValue(name, value, RegistryValueKind.String);
    }
}
