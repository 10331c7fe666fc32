/*
 * Maps one row linking a product id to a word id with a weight, raising change notifications from
 * each setter. The product and word ids together form the key, and neither is generated by the
 * database. Setters write and notify only when the value changes.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsSearchIndex : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The three fields are written only through the setters or through the mapper via each
		/// column's Storage name.
		/// </summary>
		private uint _idProduct;
		private uint _idWord;
		private ushort _weight;

		/// <summary>
		/// IDProduct and IDWord are both IsPrimaryKey. One product can appear with many words, and
		/// one word with many products, but a given pair is one row.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDProduct
		{
			get
			{
				return _idProduct;
			}
			set
			{
				if ((_idProduct != value))
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_idWord", Name="id_word", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDWord
		{
			get
			{
				return _idWord;
			}
			set
			{
				if ((_idWord != value))
				{
					SendPropertyChanging();
					_idWord = value;
					SendPropertyChanged("IDWord");
				}
			}
		}

		/// <summary>
		/// smallint(4) unsigned maps to ushort, so Weight runs from 0 to 65535. Assigning an int
		/// beyond that needs an explicit cast at the call site.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_weight", Name="weight", DbType="smallint(4) unsigned", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public ushort Weight
		{
			get
			{
				return _weight;
			}
			set
			{
				if ((_weight != value))
				{
					SendPropertyChanging();
					_weight = value;
					SendPropertyChanged("Weight");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The shared empty-name args mean listeners are told only that some property of this row
		/// is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
