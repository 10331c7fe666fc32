/*
 * Maps a LinqToDB table that stores a name and a description for an attachment id in a given
 * language id, with the two ids together forming the primary key. Setters fire the changing and
 * changed events only on real value changes. The two text columns carry no CanBeNull setting,
 * while both key columns are declared non-null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAttachmentLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _description;

        private uint _idAttachment;

        private uint _idLang;

        private string _name;

        public PsAttachmentLang()
        {
        }

        /// <summary>
        /// CanBeNull is left unspecified on this text column, so the mapping default for strings
        /// applies.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_description", Name = "description", DbType = "text")]
        [DebuggerNonUserCode()]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                if ((this._description != value))
                {
                    this.SendPropertyChanging();
                    this._description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Half of the composite key (IDAttachment, IDLang). Each attachment can have at most one
        /// row per language id.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAttachment", Name = "id_attachment", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAttachment
        {
            get
            {
                return this._idAttachment;
            }
            set
            {
                if ((this._idAttachment != value))
                {
                    this.SendPropertyChanging();
                    this._idAttachment = value;
                    this.SendPropertyChanged("IDAttachment");
                }
            }
        }

        /// <summary>
        /// An unsigned int mapped to uint, whereas PsAdviceLang uses a signed int for its language
        /// column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDLang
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

        /// <summary>
        /// Limited to varchar(32) in the database. The setter accepts any length and, with no
        /// CanBeNull flag, falls under the mapping default for strings.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "varchar(32)")]
        [DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The local copy of the handler keeps a concurrent unsubscribe from producing a null call
        /// between the check and the invocation.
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
        /// Allocates new args for each call because the property name travels with them.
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
        /// One args object with an empty name shared by every instance for PropertyChanging, so the
        /// changing event never says which property is involved.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
