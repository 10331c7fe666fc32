/*
 * Maps a LinqToDB table that holds one html text per advice id and language id, with both ids
 * forming the primary key. Setters raise the changing and changed events only for real changes, so
 * bulk reassignment of equal values stays silent.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAdviceLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _html;

        private int _idAdvice;

        private int _idLang;

        public PsAdviceLang()
        {
        }

        /// <summary>
        /// CanBeNull is not specified on this text column, so the mapping default for a string
        /// applies. The setter compares content, so an equal html string raises nothing.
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
        /// The key is the pair (IDAdvice, IDLang). For example, advice 3 may have one row for
        /// language 1 and another for language 2, but not two rows for language 1.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAdvice", Name = "id_advice", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDAdvice
        {
            get
            {
                return this._idAdvice;
            }
            set
            {
                if ((this._idAdvice != value))
                {
                    this.SendPropertyChanging();
                    this._idAdvice = value;
                    this.SendPropertyChanged("IDAdvice");
                }
            }
        }

        /// <summary>
        /// A signed int here, while PsAttachmentLang maps its language id as uint. Values passed
        /// between the two therefore need a conversion.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idLang", Name = "id_lang", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The local copy guards against the subscriber list becoming empty between the null test
        /// and the call.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler propertyChangingEvent = this.PropertyChanging;
            if ((propertyChangingEvent != null))
            {
                propertyChangingEvent(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Each call allocates new args because they hold the changed property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
            if ((propertyChangedEvent != null))
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One empty-named args object reused for every PropertyChanging call, across all
        /// instances.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
