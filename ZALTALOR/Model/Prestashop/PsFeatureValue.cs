/*
 * A LinqToDB-mapped row with three columns (custom flag, feature id, feature value id) that raises
 * change notifications whenever a mapped property actually changes. Value looks up the localized
 * text through PsFeatureValueLangRepository for the current Global.Lang on every read, and falls
 * back to "#" when no entry exists. ComboText and ToString build display text from the id and that
 * localized value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsFeatureValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is sent with every PropertyChanging
		/// event, so listeners cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		#region Génération automatique d'informations
		/// <summary>
		/// Contient la valeur de la caractéristique dans la langue courante
		/// </summary>
		public string Value
        {
            get
            {
                //access the database to get the featurevaluelang
                string vResult = "#";
                // A new repository is created on every read and called twice (exists, then read),
                // with no caching, so each binding refresh repeats the lookup.
                var dao = new PsFeatureValueLangRepository();
                // Global.Lang is read at call time, so the result follows whatever language is
                // current when the property is read.
                if (dao.ExistFeatureValueLang(this.IDFeatureValue, Global.Lang))
                {
                    vResult = dao.ReadFeatureValueLang(this.IDFeatureValue, Global.Lang).Value;
                }
                return vResult;
            }
        }

        /// <summary>
        /// Custom combobox text
        /// </summary>
        public string ComboText
        {
            get
            {
                // For example, id 12 with no entry in the current language gives "12 - #".
                return this.IDFeatureValue.ToString() + " - " + this.Value;
            }
        }

        public override String ToString()
        {
            return this.ComboText;
        }

		#endregion

		#region Table Mapping

        [Column(Storage="_custom", Name="custom", DbType="tinyint(3) unsigned")]
        [DebuggerNonUserCode()]
        public System.Nullable<byte> Custom
        {
            get
            {
                return this._custom;
            }
            set
            {
                // Events fire only when the value really differs; assigning null over null raises
                // nothing.
                if ((this._custom != value))
                {
                    this.SendPropertyChanging();
                    this._custom = value;
                    this.SendPropertyChanged("Custom");
                }
            }
        }
        
        [Column(Storage="_idFeature", Name="id_feature", DbType="int unsigned", CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDFeature
        {
            get
            {
                return this._idFeature;
            }
            set
            {
                if ((this._idFeature != value))
                {
                    this.SendPropertyChanging();
                    this._idFeature = value;
                    this.SendPropertyChanged("IDFeature");
                }
            }
        }
        
        /// <summary>
        /// Identity column, so the database assigns this key on insert.
        /// </summary>
        [Column(Storage="_idFeatureValue", Name="id_feature_value", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDFeatureValue
        {
            get
            {
                return this._idFeatureValue;
            }
            set
            {
                if ((this._idFeatureValue != value))
                {
                    this.SendPropertyChanging();
                    this._idFeatureValue = value;
                    this.SendPropertyChanged("IDFeatureValue");
                }
            }
        }
        #endregion

        #region Attributes
        private System.Nullable<byte> _custom;

        private uint _idFeature;

        private uint _idFeatureValue;
        #endregion

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		
		
		/// <summary>
		/// Setters call this before the field is assigned and SendPropertyChanged after it, so
		/// listeners see the old value first and the new one second.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
