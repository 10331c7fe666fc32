/*
 * Maps per-language availability texts for a product attribute combination through LinqToDB, keyed
 * by id_product_attribute and id_lang together. The two varchar(255) text columns allow null.
 * Setters compare the new value with the stored one and notify listeners before and after each
 * real change.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsProductAttributeLang : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// The two key parts are declared int(10) unsigned and held as uint.
		/// </summary>
		private uint _idProductAttribute;
        private uint _idLang;
        private string _availableNow;
        private string _availableLater;

		public PsProductAttributeLang()
		{
		}

		/// <summary>
		/// Its notices use the name "IdProductAttribute", matching this property rather than the
		/// IDProductAttribute spelling in PsProductAttributeCombination.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int(10) unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IdProductAttribute
		{
			get
			{
				return this._idProductAttribute;
			}
			set
			{
				if ((this._idProductAttribute != value))
				{
					this.SendPropertyChanging();
					this._idProductAttribute = value;
					this.SendPropertyChanged("IdProductAttribute");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int(10) unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IdLang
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
					this.SendPropertyChanged("IdLang");
				}
			}
		}

		/// <summary>
		/// The setter stores strings of any length; the 255 limit exists only in the declared
		/// column type.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_availableNow", Name="available_now", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string AvailableNow
		{
			get
			{
				return this._availableNow;
			}
			set
			{
				// Strings are compared by value: assigning an equal copy raises nothing, while
				// going from null to any text counts as a change and raises both events.
				if ((this._availableNow != value))
				{
					this.SendPropertyChanging();
					this._availableNow = value;
					this.SendPropertyChanged("AvailableNow");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_availableLater", Name="available_later", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string AvailableLater
		{
			get
			{
				return this._availableLater;
			}
			set
			{
				if ((this._availableLater != value))
				{
					this.SendPropertyChanging();
					this._availableLater = value;
					this.SendPropertyChanged("AvailableLater");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Fires before the write, with the shared static args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Receives the property name literal from each setter and allocates new args for every
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
