/*
 * Maps one row of a table that stores a decimal reduction for a group id and a category id, keyed
 * by its own database-generated id_group_reduction. Like the other mapped rows, each setter raises
 * PropertyChanging, stores the field and raises PropertyChanged, but only when the value actually
 * differs. IDGroup and IDCategory are plain non-null columns here, not keys, so this mapping does
 * not express any uniqueness for a group and category pair.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [LinqToDB.Mapping.Table]
    public class PsGroupReduction : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idCategory;
        private uint _idGroup;
        private uint _idGroupReduction;
        private decimal _reduction;

        public PsGroupReduction()
        {
        }


        /// <summary>
        /// A plain non-null column. A new object holds 0, the uint default, until a category id is
        /// assigned.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idCategory", Name = "id_category", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCategory
        {
            get
            {
                return this._idCategory;
            }
            set
            {
                if ((this._idCategory != value))
                {
                    this.SendPropertyChanging();
                    this._idCategory = value;
                    this.SendPropertyChanged("IDCategory");
                }
            }
        }

        /// <summary>
        /// Not part of the key here, unlike in the group-language and group-shop mappings, which
        /// use the same id_group column name.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGroup
        {
            get
            {
                return this._idGroup;
            }
            set
            {
                if ((this._idGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idGroup = value;
                    this.SendPropertyChanged("IDGroup");
                }
            }
        }

        /// <summary>
        /// IsIdentity marks the value as generated by the database, so an object built in code
        /// starts at 0. The column type mediumint unsigned holds at most 16777215, a narrower range
        /// than the uint property.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idGroupReduction", Name = "id_group_reduction", DbType = "mediumint unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGroupReduction
        {
            get
            {
                return this._idGroupReduction;
            }
            set
            {
                if ((this._idGroupReduction != value))
                {
                    this.SendPropertyChanging();
                    this._idGroupReduction = value;
                    this.SendPropertyChanged("IDGroupReduction");
                }
            }
        }

        /// <summary>
        /// decimal(4,3) keeps four digits, three of them after the point, so the column spans
        /// -9.999 to 9.999. The setter performs no range check, so a value such as 12.5 is accepted
        /// by the property and left for the database to handle.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_reduction", Name = "reduction", DbType = "decimal(4,3)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal Reduction
        {
            get
            {
                return this._reduction;
            }
            set
            {
                // Decimal equality ignores trailing zeros. With 0.100 stored, assigning 0.1
                // compares equal and raises no events.
                if ((this._reduction != value))
                {
                    this.SendPropertyChanging();
                    this._reduction = value;
                    this.SendPropertyChanged("Reduction");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;


        public event PropertyChangedEventHandler PropertyChanged;


        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                // Every property passes the same static args with an empty name, so handlers only
                // learn that some column is about to change.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                // A fresh args object carries the name the setter passed, for example "Reduction",
                // so PropertyChanged handlers know which property changed.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

    }
}
