/*
 * Maps a LinqToDB table describing a stored file: a stored file value, a display file name, a
 * size, a mime string and a database-generated unsigned id. Every property follows the same setter
 * sequence of comparing, raising PropertyChanging, storing and raising PropertyChanged, so a UI or
 * tracker can follow edits one property at a time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAttachment : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _file;

        private string _fileName;

        private long _fileSize;

        private uint _idAttachment;

        private string _mime;

        public PsAttachment()
        {
        }

        /// <summary>
        /// A varchar(40) non-null column. The setter does not check the length and only tests
        /// whether the content differs.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_file", Name = "file", DbType = "varchar(40)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string File
        {
            get
            {
                return this._file;
            }
            set
            {
                if ((this._file != value))
                {
                    this.SendPropertyChanging();
                    this._file = value;
                    this.SendPropertyChanged("File");
                }
            }
        }

        /// <summary>
        /// Independent of File: changing one raises events only for itself. The varchar(128) limit
        /// is not checked here.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_fileName", Name = "file_name", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                if ((this._fileName != value))
                {
                    this.SendPropertyChanging();
                    this._fileName = value;
                    this.SendPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// The column is bigint unsigned, yet the property is a signed long. The setter performs no
        /// range check of its own.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_fileSize", Name = "file_size", DbType = "bigint unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public long FileSize
        {
            get
            {
                return this._fileSize;
            }
            set
            {
                if ((this._fileSize != value))
                {
                    this.SendPropertyChanging();
                    this._fileSize = value;
                    this.SendPropertyChanged("FileSize");
                }
            }
        }

        /// <summary>
        /// Identity primary key, generated by the database on insert. A new object reads 0 until an
        /// id is loaded or assigned.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAttachment", Name = "id_attachment", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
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
        /// Non-null varchar(128). String inequality decides whether any event fires.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_mime", Name = "mime", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Mime
        {
            get
            {
                return this._mime;
            }
            set
            {
                if ((this._mime != value))
                {
                    this.SendPropertyChanging();
                    this._mime = value;
                    this.SendPropertyChanged("Mime");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads the handler into a local so that the null test and the call see the same delegate.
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
        /// A new args object per call carries the name of the changed property.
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
        /// Reused by all instances, this empty-named args object avoids an allocation for each
        /// PropertyChanging call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
