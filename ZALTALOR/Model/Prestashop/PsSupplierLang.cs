/*
 * Maps per-language supplier text for linq2db. Rows are keyed by the pair of id_supplier and
 * id_lang and carry a description plus a meta title and meta description. Setters store into the
 * fields named by each Column Storage setting. Only when the value really changes do they raise
 * PropertyChanging before the write and PropertyChanged after it.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsSupplierLang: INotifyPropertyChanging, INotifyPropertyChanged
	{
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs (String.Empty);
				
        private string _description;
        private uint   _idLang;
        private uint   _idSupplier;
        private string _metaDescription;
        private string _metaTitle;

        #region Colonnes de la table

        /// <summary>
        /// No CanBeNull=false is declared here, unlike the key columns, so Description maps to a
        /// column that may hold null. String inequality compares content, so assigning an equal
        /// copy raises nothing.
        /// </summary>
        [Column(Storage="_description", Name="description", DbType="text")]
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
                    this.SendPropertyChanged ("Description");
                }
            }
        }

        /// <summary>
        /// Together with IDSupplier this forms a composite key, so one supplier has at most one row
        /// per language, e.g. supplier 7 in language 1 and in language 2.
        /// </summary>
        [Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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
                    this.SendPropertyChanged ("IDLang");
                }
            }
        }

        [Column(Storage="_idSupplier", Name="id_supplier", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDSupplier
        {
            get
            {
                return this._idSupplier;
            }
            set
            {
                if ((this._idSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplier = value;
                    this.SendPropertyChanged ("IDSupplier");
                }
            }
        }

        /// <summary>
        /// Lengths (255 here, 128 for MetaTitle) are declared only in the mapping; the setter
        /// stores longer strings without trimming them.
        /// </summary>
        [Column(Storage="_metaDescription", Name="meta_description", DbType="varchar(255)")]
        [DebuggerNonUserCode()]
        public string MetaDescription
        {
            get
            {
                return this._metaDescription;
            }
            set
            {
                if ((this._metaDescription != value))
                {
                    this.SendPropertyChanging();
                    this._metaDescription = value;
                    this.SendPropertyChanged ("MetaDescription");
                }
            }
        }

        [Column(Storage="_metaTitle", Name="meta_title", DbType="varchar(128)")]
        [DebuggerNonUserCode()]
        public string MetaTitle
        {
            get
            {
                return this._metaTitle;
            }
            set
            {
                if ((this._metaTitle != value))
                {
                    this.SendPropertyChanging();
                    this._metaTitle = value;
                    this.SendPropertyChanged ("MetaTitle");
                }
            }
        }
		
		#endregion Colonnes de la table
      /// <summary>
      /// The setters raise these in pairs: PropertyChanging while the field still holds the old
      /// value, then PropertyChanged once it holds the new one.
      /// </summary>
      public event PropertyChangingEventHandler PropertyChanging;
      public event PropertyChangedEventHandler PropertyChanged;

      protected virtual void SendPropertyChanging()
      {
         if ((PropertyChanging != null))
         {
            PropertyChanging(this, emptyChangingEventArgs);
         }
      }

      /// <summary>
      /// A new event args object is built per call because it carries the property name passed by
      /// the setter.
      /// </summary>
      protected virtual void SendPropertyChanged(String propertyName)
      {
         if ((PropertyChanged != null))
         {
            PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
         }
      }
	}
}
