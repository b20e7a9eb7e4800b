using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace WinTailMulti.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
internal sealed partial class Settings : ApplicationSettingsBase
{
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default
    {
        get { return defaultInstance; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("12")]
    public int RecentDocumentsNumber
    {
        get { return (int)this["RecentDocumentsNumber"]; }
        set { this["RecentDocumentsNumber"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("100")]
    public float Opacity
    {
        get { return (float)this["Opacity"]; }
        set { this["Opacity"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("F:\\demo")]
    public string LastFolderPath
    {
        get { return (string)this["LastFolderPath"]; }
        set { this["LastFolderPath"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("F:\\temp\\logs\\WinLogMulti.log")]
    public string LogFileAndPath
    {
        get { return (string)this["LogFileAndPath"]; }
        set { this["LogFileAndPath"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("Info")]
    public string LogLevel
    {
        get { return (string)this["LogLevel"]; }
        set { this["LogLevel"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("LunaBlue")]
    public string CurrentTheme
    {
        get { return (string)this["CurrentTheme"]; }
        set { this["CurrentTheme"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string RecentFileNames
    {
        get { return (string)this["RecentFileNames"]; }
        set { this["RecentFileNames"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("True")]
    public bool OpenAfterDuplicate
    {
        get { return (bool)this["OpenAfterDuplicate"]; }
        set { this["OpenAfterDuplicate"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("Window")]
    public Color TextBackground
    {
        get { return (Color)this["TextBackground"]; }
        set { this["TextBackground"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("WindowText")]
    public Color TextForeground
    {
        get { return (Color)this["TextForeground"]; }
        set { this["TextForeground"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("Microsoft Sans Serif, 9pt")]
    public Font TextFont
    {
        get { return (Font)this["TextFont"]; }
        set { this["TextFont"] = value; }
    }

    [ApplicationScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("12")]
    public int MaxRecentDocumentsNumber
    {
        get { return (int)this["MaxRecentDocumentsNumber"]; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("10")]
    public int MaximumNumberOfDuplicates
    {
        get { return (int)this["MaximumNumberOfDuplicates"]; }
        set { this["MaximumNumberOfDuplicates"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string MailConfigurations
    {
        get { return (string)this["MailConfigurations"]; }
        set { this["MailConfigurations"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("File")]
    public string LogTo
    {
        get { return (string)this["LogTo"]; }
        set { this["LogTo"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string FTPConfigurations
    {
        get { return (string)this["FTPConfigurations"]; }
        set { this["FTPConfigurations"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("TXT")]
    public string DefaultSaveAsType
    {
        get { return (string)this["DefaultSaveAsType"]; }
        set { this["DefaultSaveAsType"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("Add extension to original")]
    public string DuplicateWill
    {
        get { return (string)this["DuplicateWill"]; }
        set { this["DuplicateWill"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string FilterConfigurations
    {
        get { return (string)this["FilterConfigurations"]; }
        set { this["FilterConfigurations"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue(".\\Help")]
    public string HelpFilePath
    {
        get { return (string)this["HelpFilePath"]; }
        set { this["HelpFilePath"] = value; }
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("Microsoft Sans Serif, 9pt")]
    public Font PrintFont
    {
        get { return (Font)this["PrintFont"]; }
        set { this["PrintFont"] = value; }
    }
}
