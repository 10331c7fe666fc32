/*
 * Maps the assignment of a feature value to a product for LinqToDB, keyed by feature and product,
 * and adds helpers for picking a value in a view. ListPsFeatureValueLang loads the feature's
 * values in the current global language on first read and caches them in listPsFeatureValueLang.
 * The filter property and the two filter methods replace that cache with a subset of
 * _tempListPsFeatureValueLang and raise PropertyChanged so bound lists refresh. PsFeatureLang and
 * PsFeatureValueLang are looked up through a repository each time they are read.
 */
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsFeatureProduct : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idFeature;

		private uint _idFeatureValue;

		private uint _idProduct;

		private IEnumerable<PsFeatureValueLang> _tempListPsFeatureValueLang;

		private IEnumerable<PsFeatureValueLang> listPsFeatureValueLang;

		public PsFeatureProduct()
		{
		}

		[Column("id_feature", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idFeature")]
		[DebuggerNonUserCode]
		public uint IDFeature
		{
			get
			{
				return _idFeature;
			}
			set
			{
				if (_idFeature != value)
				{
					SendPropertyChanging();
					_idFeature = value;
					SendPropertyChanged("IDFeature");
				}
			}
		}

		[Column("id_feature_value", DbType = "int unsigned", CanBeNull = false, Storage = "_idFeatureValue")]
		[DebuggerNonUserCode]
		public uint IDFeatureValue
		{
			get
			{
				return _idFeatureValue;
			}
			set
			{
				if (_idFeatureValue != value)
				{
					SendPropertyChanging();
					_idFeatureValue = value;
					SendPropertyChanged("IDFeatureValue");
				}
			}
		}

		/// <summary>
		/// id_feature and id_product form the key while id_feature_value is a plain column, so a
		/// product holds at most one value per feature.
		/// </summary>
		[Column("id_product", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false, Storage = "_idProduct")]
		[DebuggerNonUserCode]
		public uint IDProduct
		{
			get
			{
				return _idProduct;
			}
			set
			{
				if (_idProduct != value)
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler propertyChanging = PropertyChanging;
			if (propertyChanging != null)
			{
				propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public void NotifyPropertyChanged(string propertyName)
		{
			SendPropertyChanged(propertyName);
		}

		private string filterPsFeatureValueLang = string.Empty;

		public string FilterPsFeatureValueLang
		{
			get
			{
				return filterPsFeatureValueLang;
			}
			// Only a null or empty filter runs FilterFeatureValue here, which restores the full
			// list. A non-empty filter is stored and announced, but the list itself changes only
			// once FilterFeatureValue or ListFilterFeatureValue is called.
			set
			{
				filterPsFeatureValueLang = value;
				if (string.IsNullOrEmpty(filterPsFeatureValueLang))
				{
					FilterFeatureValue();
				}
				SendPropertyChanged("FilterPsFeatureValueLang");
				SendPropertyChanged("ListPsFeatureValueLang");
			}
		}

		public void FilterFeatureValue()
		{
			if (!string.IsNullOrEmpty(FilterPsFeatureValueLang))
			{
				// Where is deferred and reads FilterPsFeatureValueLang through the closure, so the
				// subset is recomputed on each enumeration with whatever filter is current then.
				// The match is case-sensitive.
				listPsFeatureValueLang = _tempListPsFeatureValueLang.Where((PsFeatureValueLang fv) => fv.Value.Contains(FilterPsFeatureValueLang));
			}
			else
			{
				listPsFeatureValueLang = _tempListPsFeatureValueLang;
			}
			SendPropertyChanged("ListPsFeatureValueLang");
		}

		/// <summary>
		/// Creates a repository and reads through it on every access, with no caching, so each time
		/// a view asks, the lookup runs again.
		/// </summary>
		public PsFeatureLang PsFeatureLang => new PsFeatureLangRepository().ReadIdFeature(IDFeature);

		public PsFeatureValueLang PsFeatureValueLang => new PsFeatureValueLangRepository().ReadFeatureValue(IDFeatureValue);

		public IEnumerable<PsFeatureValueLang> ListPsFeatureValueLang
		{
			get
			{
				// Loads only when nothing is cached and a feature is set. With IDFeature 0 and no
				// cached list, the getter returns null. Once a list is cached, a later change to
				// IDFeature does not reload it.
				if (listPsFeatureValueLang == null && IDFeature != 0)
				{
					listPsFeatureValueLang = ZALTALOR.Core.Temp.PsFeatureValueLangRepository.ListFeatureLang(IDFeature, ZALTALOR.Core.Global.Lang);
				}
				return listPsFeatureValueLang;
			}
		}

		public IEnumerable<PsFeatureValueLang> ListFilterFeatureValue()
		{
			if (!string.IsNullOrEmpty(FilterPsFeatureValueLang))
			{
				// Case-insensitive variant: both sides go through ToUpper, so the filter "red"
				// matches "Dark Red", which FilterFeatureValue would miss.
				listPsFeatureValueLang = _tempListPsFeatureValueLang.Where((PsFeatureValueLang fv) => fv.Value.ToUpper().Contains(FilterPsFeatureValueLang.ToUpper()));
			}
			else
			{
				listPsFeatureValueLang = _tempListPsFeatureValueLang;
			}
			SendPropertyChanged("ListPsFeatureValueLang");
			// Returns the same deferred sequence it stored, after listeners have been notified.
			return listPsFeatureValueLang;
		}
	}
}
