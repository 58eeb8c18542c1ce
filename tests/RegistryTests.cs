using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

public sealed class RegistryTests
{
    // The program's company and product names are both its assembly name.
    private static readonly string Name = typeof(MainForm).Assembly.GetName().Name;
    private static readonly string KeyPath = StringDecoder.Decode(-402824562) + Name + StringDecoder.Decode(-402824546) + Name + StringDecoder.Decode(-402824546);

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
        MakeKey(StringDecoder.Decode(-402824521));
        try
        {
            new MainForm(new string[0]).Dispose();
            Assert.Equal("profile", MainForm.RegisteredProfile);
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath);
        }
    }

    [Fact]
    public void TheInstallerStartsOnlyWhileTheMarkerDiffers()
    {
        string start = Environment.CurrentDirectory;
        string empty = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(empty);
        MakeKey("old");
        try
        {
            // The build copies the installer stand-in beside the program.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            new MainForm(new string[0]).Dispose();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                Assert.Equal(StringDecoder.Decode(-402824521), key.GetValue(StringDecoder.Decode(-402824519)));
            }

            // With no installer here, starting it again would throw out of the constructor.
            Environment.CurrentDirectory = empty;
            new MainForm(new string[0]).Dispose();
        }
        finally
        {
            Environment.CurrentDirectory = start;
            Directory.Delete(empty);
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath);
        }
    }
}
