/*
 * Maps a profile table holding only its database-generated id to a LinqToDB entity. The single
 * setter raises PropertyChanging, stores the id and raises PropertyChanged, but only when the
 * value changes.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsProfile : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProfile()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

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
        private uint _idProfile;

        /// <summary>
        /// An identity primary key. LinqToDB leaves it out of an ordinary insert, so a new object
        /// keeps 0 here until the generated value is read back or assigned.
        /// </summary>
        [Column(Storage="_idProfile", Name="id_profile", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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
    }
}
