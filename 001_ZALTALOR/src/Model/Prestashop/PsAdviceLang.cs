using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// The key is the pair of advice id and language id, so there is at most one row per advice per
    /// language.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAdviceLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _html;

        private int _idaDvice;

        private int _idlAng;

        public PsAdviceLang()
        {
        }

        /// <summary>
        /// This column is nullable, so a row may exist with no HTML stored.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_html", Name = "html", DbType = "text")]
        [DebuggerNonUserCode()]
        public string HTML
        {
            get
            {
                return this._html;
            }
            set
            {
                if ((this._html != value))
                {
                    this.SendPropertyChanging();
                    this._html = value;
                    this.SendPropertyChanged("HTML");
                }
            }
        }

        /// <summary>
        /// The id is not marked as identity, so the caller must supply this part of the key before
        /// inserting, and likewise IDLang.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idaDvice", Name = "id_advice", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDAdvice
        {
            get
            {
                return this._idaDvice;
            }
            set
            {
                if ((this._idaDvice != value))
                {
                    this.SendPropertyChanging();
                    this._idaDvice = value;
                    this.SendPropertyChanged("IDAdvice");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idlAng", Name = "id_lang", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDLang
        {
            get
            {
                return this._idlAng;
            }
            set
            {
                if ((this._idlAng != value))
                {
                    this.SendPropertyChanging();
                    this._idlAng = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler propertyChangingEvent = this.PropertyChanging;
            if ((propertyChangingEvent != null))
            {
                propertyChangingEvent(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
            if ((propertyChangedEvent != null))
            {
                // A new args object is built for each raise because it carries the property name,
                // unlike the shared empty one used for Changing.
                propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
