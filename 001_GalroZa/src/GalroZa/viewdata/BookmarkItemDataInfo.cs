/*
 * Holds one bookmark as a Newtonsoft.Json-serialized record whose stored properties raise
 * PropertyChanged when set, while bottomTitle and createAtTitle are computed on read and skipped
 * by JSON. Setting url or createAtSeconds notifies only that property's name, not the derived
 * titles.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalroZa.viewdata;


[JsonObject]
public class BookmarkItemDataInfo : INotifyPropertyChanged
{
    private string _title = "";
    private string _url = "";
    private string _domain = "";
    private string _faviconUrl = "";
    /// <summary>
    /// Zero means the Unix epoch, so an unset bookmark shows as 1970-01-01 in local time.
    /// </summary>
    private long _createAtSeconds = 0L;

    public string title {
        get { return _title; }
        set { _title = value; OnPropertyChanged(); }
    }

    public string url {
        get { return _url; }
        set { _url = value; OnPropertyChanged(); }
    }

    public string domain {
        get { return _domain; }
        set { _domain = value; OnPropertyChanged(); }
    }

    // 收藏图标
    public string faviconUrl
    {
        get { return _faviconUrl; }
        set { _faviconUrl = value; OnPropertyChanged(); }
    }

    [JsonIgnore]
    public string bottomTitle
    {
        // For url "u" and createAtSeconds 0 in UTC+8 this gives "u · 1970年01月01日 08:00:00".
        get => this.url + " · " + this.createAtTitle;
    }

    public long createAtSeconds { // 收藏时间
        get { return _createAtSeconds; }
        set { _createAtSeconds = value; OnPropertyChanged(); }
    }

    /// <summary>
    /// Values outside the range DateTimeOffset supports make FromUnixTimeSeconds throw
    /// ArgumentOutOfRangeException on read.
    /// </summary>
    [JsonIgnore]
    public string createAtTitle
    {
        // The stored value is read as seconds since the Unix epoch and shown in local time.
        get => DateTimeOffset.FromUnixTimeSeconds(this.createAtSeconds).ToLocalTime().ToString("yyyy年MM月dd日 HH:mm:ss");
    }

    public event PropertyChangedEventHandler? PropertyChanged;
	/// <summary>
	/// CallerMemberName fills in the calling setter's property name, so setters pass no argument.
	/// </summary>
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
