/*
 * Maps one row of a guest table. The row holds a generated id_guest key, optional customer,
 * operating system and web browser ids, an accept_language string, and a set of small integer
 * columns about the client, most of them nullable. Every setter follows the same order: compare,
 * raise PropertyChanging, store the field, raise PropertyChanged with the property's name. An
 * assignment that leaves the value unchanged raises nothing. Nullable properties compare with C#'s
 * lifted operators, so null and a value count as different, while null and null count as equal.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [LinqToDB.Mapping.Table]
    public class PsGuest : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Each field is named in its property's Column Storage setting, which points LinqToDB at
        /// the field rather than the property.
        /// </summary>
        private string _acceptLanguage;
        private sbyte? _adobeDirector;
        private sbyte? _adobeFlash;
        private sbyte? _appleQuickTime;
        private uint? _idCustomer;
        private uint _idGuest;
        private uint? _idOperatingSystem;
        private uint? _idWebBrowser;
        private sbyte? _javaScript;
        /// <summary>
        /// Apart from _idGuest, this is the only non-nullable field, so a new guest holds 0 here
        /// rather than null.
        /// </summary>
        private sbyte _mobileTheme;
        private sbyte? _realPlayer;
        private byte? _screenColor;
        private ushort? _screenResolutionX;
        private ushort? _screenResolutionY;
        private sbyte? _sunJava;
        private sbyte? _windowsMedia;

        public PsGuest()
        {
        }


        /// <summary>
        /// varchar(8) caps the column at 8 characters. The setter checks no length, so a longer
        /// string is passed on unchanged. Null is allowed because CanBeNull is not set to false.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_acceptLanguage", Name = "accept_language", DbType = "varchar(8)")]
        [DebuggerNonUserCode]
        public string AcceptLanguage
        {
            get
            {
                return this._acceptLanguage;
            }
            set
            {
                if ((this._acceptLanguage != value))
                {
                    this.SendPropertyChanging();
                    this._acceptLanguage = value;
                    this.SendPropertyChanged("AcceptLanguage");
                }
            }
        }

        /// <summary>
        /// tinyint(1) is a signed one-byte column whose (1) is only a display width, so the sbyte?
        /// property can carry -128 to 127, or null when the column is null.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_adobeDirector", Name = "adobe_director", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        AdobeDirector
        {
            get
            {
                return this._adobeDirector;
            }
            set
            {
                // Lifted comparison: if null is stored and 1 is assigned, the values differ and
                // both events fire. If null is stored and null is assigned, they are equal and
                // nothing fires.
                if ((this._adobeDirector != value))
                {
                    this.SendPropertyChanging();
                    this._adobeDirector = value;
                    this.SendPropertyChanged("AdobeDirector");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_adobeFlash", Name = "adobe_flash", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        AdobeFlash
        {
            get
            {
                return this._adobeFlash;
            }
            set
            {
                if ((this._adobeFlash != value))
                {
                    this.SendPropertyChanging();
                    this._adobeFlash = value;
                    this.SendPropertyChanged("AdobeFlash");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_appleQuickTime", Name = "apple_quicktime", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        AppleQuickTime
        {
            get
            {
                return this._appleQuickTime;
            }
            set
            {
                if ((this._appleQuickTime != value))
                {
                    this.SendPropertyChanging();
                    this._appleQuickTime = value;
                    this.SendPropertyChanged("AppleQuickTime");
                }
            }
        }

        /// <summary>
        /// Optional customer id as uint?. A guest without one holds null, not 0. Setting 0 over
        /// null raises both events, because the lifted comparison treats the two as different.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int unsigned")]
        [DebuggerNonUserCode]
        public uint?
        IDCustomer
        {
            get
            {
                return this._idCustomer;
            }
            set
            {
                if ((this._idCustomer != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomer = value;
                    this.SendPropertyChanged("IDCustomer");
                }
            }
        }

        /// <summary>
        /// IsIdentity marks this key as generated by the database, so a guest built in code starts
        /// with 0, the uint default.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idGuest", Name = "id_guest", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGuest
        {
            get
            {
                return this._idGuest;
            }
            set
            {
                if ((this._idGuest != value))
                {
                    this.SendPropertyChanging();
                    this._idGuest = value;
                    this.SendPropertyChanged("IDGuest");
                }
            }
        }

        /// <summary>
        /// An optional id held as uint?, like IDWebBrowser. Null means no value is stored in the
        /// column.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idOperatingSystem", Name = "id_operating_system", DbType = "int unsigned")]
        [DebuggerNonUserCode]
        public uint?
        IDOperatingSystem
        {
            get
            {
                return this._idOperatingSystem;
            }
            set
            {
                if ((this._idOperatingSystem != value))
                {
                    this.SendPropertyChanging();
                    this._idOperatingSystem = value;
                    this.SendPropertyChanged("IDOperatingSystem");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_idWebBrowser", Name = "id_web_browser", DbType = "int unsigned")]
        [DebuggerNonUserCode]
        public uint?
        IDWebBrowser
        {
            get
            {
                return this._idWebBrowser;
            }
            set
            {
                if ((this._idWebBrowser != value))
                {
                    this.SendPropertyChanging();
                    this._idWebBrowser = value;
                    this.SendPropertyChanged("IDWebBrowser");
                }
            }
        }

        /// <summary>
        /// Same tinyint(1) to sbyte? mapping as the other nullable flag-like columns, so any signed
        /// byte or null fits.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_javaScript", Name = "javascript", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        JavaScript
        {
            get
            {
                return this._javaScript;
            }
            set
            {
                if ((this._javaScript != value))
                {
                    this.SendPropertyChanging();
                    this._javaScript = value;
                    this.SendPropertyChanged("JavaScript");
                }
            }
        }

        /// <summary>
        /// CanBeNull = false with a plain sbyte, so a new object holds 0 and cannot hold null,
        /// unlike the neighbouring nullable tinyint(1) columns.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_mobileTheme", Name = "mobile_theme", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public sbyte MobileTheme
        {
            get
            {
                return this._mobileTheme;
            }
            set
            {
                if ((this._mobileTheme != value))
                {
                    this.SendPropertyChanging();
                    this._mobileTheme = value;
                    this.SendPropertyChanged("MobileTheme");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_realPlayer", Name = "real_player", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        RealPlayer
        {
            get
            {
                return this._realPlayer;
            }
            set
            {
                if ((this._realPlayer != value))
                {
                    this.SendPropertyChanging();
                    this._realPlayer = value;
                    this.SendPropertyChanged("RealPlayer");
                }
            }
        }

        /// <summary>
        /// tinyint(3) unsigned matches byte exactly, 0 to 255, with null allowed through the
        /// nullable type.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_screenColor", Name = "screen_color", DbType = "tinyint(3) unsigned")]
        [DebuggerNonUserCode]
        public byte?
        ScreenColor
        {
            get
            {
                return this._screenColor;
            }
            set
            {
                if ((this._screenColor != value))
                {
                    this.SendPropertyChanging();
                    this._screenColor = value;
                    this.SendPropertyChanged("ScreenColor");
                }
            }
        }

        /// <summary>
        /// smallint(5) unsigned maps to ushort with the same 0 to 65535 range, so a width such as
        /// 1920 fits with room to spare.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_screenResolutionX", Name = "screen_resolution_x", DbType = "smallint(5) unsigned")]
        [DebuggerNonUserCode]
        public ushort?
        ScreenResolutionX
        {
            get
            {
                return this._screenResolutionX;
            }
            set
            {
                if ((this._screenResolutionX != value))
                {
                    this.SendPropertyChanging();
                    this._screenResolutionX = value;
                    this.SendPropertyChanged("ScreenResolutionX");
                }
            }
        }

        /// <summary>
        /// Set separately from ScreenResolutionX. Changing both through their setters gives two
        /// PropertyChanging and two PropertyChanged notifications, one pair per property.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_screenResolutionY", Name = "screen_resolution_y", DbType = "smallint(5) unsigned")]
        [DebuggerNonUserCode]
        public ushort?
        ScreenResolutionY
        {
            get
            {
                return this._screenResolutionY;
            }
            set
            {
                if ((this._screenResolutionY != value))
                {
                    this.SendPropertyChanging();
                    this._screenResolutionY = value;
                    this.SendPropertyChanged("ScreenResolutionY");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_sunJava", Name = "sun_java", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        SunJava
        {
            get
            {
                return this._sunJava;
            }
            set
            {
                if ((this._sunJava != value))
                {
                    this.SendPropertyChanging();
                    this._sunJava = value;
                    this.SendPropertyChanged("SunJava");
                }
            }
        }

        /// <summary>
        /// The column is windows_media, but the property and its event name are WindowsMedia.
        /// Bindings must use the property name.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_windowsMedia", Name = "windows_media", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte?
        WindowsMedia
        {
            get
            {
                return this._windowsMedia;
            }
            set
            {
                if ((this._windowsMedia != value))
                {
                    this.SendPropertyChanging();
                    this._windowsMedia = value;
                    this.SendPropertyChanged("WindowsMedia");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;


        public event PropertyChangedEventHandler PropertyChanged;


        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                // Every property shares this args object with an empty name, so handlers only
                // learn that something on the guest is about to change.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                // The setter's name is passed through here, so PropertyChanged handlers do learn
                // which property changed, e.g. "ScreenResolutionY".
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Static and shared by every guest object, so the empty-name args are built once.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

    }
}
