/*
 * Maps one row of a per-language profile table to a LinqToDB entity, keyed on the pair of language
 * id and profile id with a name column. Each setter raises PropertyChanging, writes its field and
 * raises PropertyChanged with the property's name, but only when the value differs from the stored
 * one.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsProfileLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProfileLang()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event with the shared empty-name args, so listeners cannot tell which
        /// property is changing; it is skipped when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion
        private uint _idLang;
        private uint _idProfile;
        private string _name;

        /// <summary>
        /// First part of the composite key; together with IDProfile it identifies one name per
        /// language and profile.
        /// </summary>
        [Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((_idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Second key part. Changing it on a loaded object raises the same events as any other
        /// property.
        /// </summary>
        [Column(Storage="_idProfile", Name="id_profile", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDProfile
        {
            get
            {
                return this._idProfile;
            }
            set
            {
                if ((_idProfile != value))
                {
                    this.SendPropertyChanging();
                    this._idProfile = value;
                    this.SendPropertyChanged("IDProfile");
                }
            }
        }

        /// <summary>
        /// The column is declared non-nullable, yet the field starts as null after the empty
        /// constructor and keeps that value until a name is assigned.
        /// </summary>
        [Column(Storage="_name", Name="name", DbType="varchar(128)", CanBeNull=false)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String != compares contents, so the same text in a new instance raises nothing,
                // while null to "" raises both events.
                if ((_name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }
    }
}
