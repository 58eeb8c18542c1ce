/*
 * Tests the settings key that MainForm keeps under HKEY_CURRENT_USER. The tests write the key by
 * hand, start and dispose a form, then read the key back. They check that the registered profile
 * is read, and that the marker value is brought up to date while the installer runs only when the
 * marker differs.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

public sealed class RegistryTests
{
    // The program's company and product names are both its assembly name.
    private static readonly string Name = typeof(MainForm).Assembly.GetName().Name;
    /// <summary>
    /// Joins decoded path parts with the assembly name twice; the tests create, read and delete the
    /// key at this path.
    /// </summary>
    private static readonly string KeyPath = StringDecoder.Decode(-402824562) + Name + StringDecoder.Decode(-402824546) + Name + StringDecoder.Decode(-402824546);

    /// <summary>
    /// Creates or opens the key and writes the profile value "profile" along with the given marker.
    /// </summary>
    private static void MakeKey(string marker)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
        {
            key.SetValue(StringDecoder.Decode(-402824554), "profile");
            key.SetValue(StringDecoder.Decode(-402824519), marker);
        }
    }

    [Fact]
    public void TheRegisteredProfileIsRead()
    {
        // The marker written here is the value a form start leaves in the key, as the next test
        // checks.
        MakeKey(StringDecoder.Decode(-402824521));
        try
        {
            // Building the form is enough for it to read the key; RegisteredProfile is static, so
            // it stays readable after the form is disposed.
            new MainForm(new string[0]).Dispose();
            Assert.Equal("profile", MainForm.RegisteredProfile);
        }
        finally
        {
            // Removes the key so that later tests start without it.
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath);
        }
    }

    [Fact]
    public void TheInstallerStartsOnlyWhileTheMarkerDiffers()
    {
        string start = Environment.CurrentDirectory;
        string empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        // The installer is looked for next to the test binaries, under this fixed file name.
        string installer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spanish_Verb_Practice_0.9.7.0_Installer.msi");
        Directory.CreateDirectory(empty);
        try
        {
            // Started from another folder, as from a shortcut; the first start finds no key.
            Environment.CurrentDirectory = empty;
            // With no key present, a start leaves the key holding the current marker.
            new MainForm(new string[0]).Dispose();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                Assert.Equal(StringDecoder.Decode(-402824521), key.GetValue(StringDecoder.Decode(-402824519)));
            }

            MakeKey("old");
            // A start with the older marker "old" rewrites it to the current one.
            new MainForm(new string[0]).Dispose();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                Assert.Equal(StringDecoder.Decode(-402824521), key.GetValue(StringDecoder.Decode(-402824519)));
            }

            // With the installer moved away, starting it again would throw out of the constructor.
            File.Move(installer, Path.Combine(empty, "installer"));
            // Succeeds only if the matching marker keeps the form from starting the installer.
            new MainForm(new string[0]).Dispose();
        }
        finally
        {
            // The working directory is restored before the folder it points at is deleted.
            Environment.CurrentDirectory = start;
            if (File.Exists(Path.Combine(empty, "installer")))
            {
                File.Move(Path.Combine(empty, "installer"), installer);
            }
            Directory.Delete(empty);
            // Passing false makes a missing key no error, as when the test fails before the key is
            // made.
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
        }
    }
}
