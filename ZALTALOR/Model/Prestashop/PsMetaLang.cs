using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_meta_lang</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsMetaLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The key is id_lang, id_meta and id_shop together: one row per page, language and shop.
        /// Description, Keywords and Title map nullable columns, so null is a valid stored value
        /// for them.
        /// </summary>
        private string _description;
        private uint _idLang;
        private uint _idMeta;
        private uint _idShop;
        private string _keywords;
        private string _title;
        /// <summary>
        /// A new instance holds null here until assigned, but url_rewrite is declared non-nullable,
        /// so it must be set before the row is written.
        /// </summary>
        private string _urlRewrite;

        /// <inheritdoc cref="PropertyChanging" />
        public PsMetaLang()
        {
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.description</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>true</c>)
        /// </summary>
        [Column(Storage = "_description", Name = "description", DbType = "varchar(255)")]
        [DebuggerNonUserCode]
        public string Description
        {
            get { return _description; }
            set
            {
                // String != compares contents: an equal string raises nothing, and null versus an
                // empty string does raise both events.
                if (_description != value)
                {
                    SendPropertyChanging();
                    _description = value;
                    SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.id_lang</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDLang
        {
            get { return _idLang; }
            set
            {
                // This key part raises the same events as a plain field; nothing here prevents
                // editing it after load, and the object then denotes another page, language and
                // shop row.
                if (_idLang != value)
                {
                    // Raised before the write so listeners still see the old key.
                    SendPropertyChanging();
                    _idLang = value;
                    SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.id_meta</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idMeta", Name = "id_meta", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDMeta
        {
            get { return _idMeta; }
            set
            {
                // Changing id_meta moves these texts to a different ps_meta row.
                if (_idMeta != value)
                {
                    SendPropertyChanging();
                    _idMeta = value;
                    SendPropertyChanged("IDMeta");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.id_shop</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDShop
        {
            get { return _idShop; }
            set
            {
                // Changing id_shop moves these texts to a different shop's row.
                if (_idShop != value)
                {
                    SendPropertyChanging();
                    _idShop = value;
                    SendPropertyChanged("IDShop");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.keywords</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>true</c>)
        /// </summary>
        [Column(Storage = "_keywords", Name = "keywords", DbType = "varchar(255)")]
        [DebuggerNonUserCode]
        public string Keywords
        {
            get { return _keywords; }
            set
            {
                if (_keywords != value)
                {
                    SendPropertyChanging();
                    _keywords = value;
                    SendPropertyChanged("Keywords");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.title</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>true</c>)
        /// </summary>
        [Column(Storage = "_title", Name = "title", DbType = "varchar(128)")]
        [DebuggerNonUserCode]
        public string Title
        {
            get { return _title; }
            set
            {
                // Lengths are not checked here: a 130-character title exceeds varchar(128) and is
                // passed on unchanged.
                if (_title != value)
                {
                    SendPropertyChanging();
                    _title = value;
                    SendPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta_lang.url_rewrite</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_urlRewrite", Name = "url_rewrite", DbType = "varchar(254)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string URLRewrite
        {
            get { return _urlRewrite; }
            set
            {
                // URLRewrite allows up to 254 characters and, unlike the other texts, maps a
                // non-nullable column.
                if (_urlRewrite != value)
                {
                    SendPropertyChanging();
                    _urlRewrite = value;
                    SendPropertyChanged("URLRewrite");
                }
            }
        }

        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangingEventHandler PropertyChanging;
        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to mark the beginning of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Copying the handler first means an unsubscribe between the check and the call cannot
            // cause a null invocation.
            var propertyChanging = PropertyChanging;
            if (null != propertyChanging)
                propertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Method to mark the end of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (null != propertyChanged)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One shared instance with an empty name serves every changing notification, so listeners
        /// cannot tell which field is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
