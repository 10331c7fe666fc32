/*
 * Maps one badge row through LinqToDB, with its own badge id as the sole primary key alongside a
 * group, a group position, a score, a type string, a validation flag and an optional number. Every
 * setter checks the new value against its backing field. On a difference it raises
 * PropertyChanging, writes the field, then raises PropertyChanged naming the property, so
 * listeners only see real edits. Awb is the one nullable value among the columns, and its setter's
 * comparison treats null as a value of its own.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsBadge : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// The int fields start at 0, Awb at null and Type at null, until the mapper or a caller
        /// sets them.
        /// </summary>
        public PsBadge()
        {
        }

        private System.Nullable<int> _awb;
        
        /// <summary>
        /// Without CanBeNull=false, this column accepts NULL, which is why the property is
        /// Nullable&lt;int&gt;.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_awb", Name="awb", DbType="int")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<int> Awb
        {
            get
            {
                return _awb;
            }
            set
            {
                // Lifted != treats null as a value of its own. For example, null to 3 fires
                // events, 3 to null fires events, and null to null fires none.
                if ((_awb != value))
                {
                    this.SendPropertyChanging();
                    this._awb = value;
                    this.SendPropertyChanged("Awb");
                }
            }
        }

        private int _groupPosition;
        
        /// <summary>
        /// A plain non-null int. Nothing in this class checks its range or uniqueness within a
        /// group.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_groupPosition", Name="group_position", DbType="int", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int GroupPosition
        {
            get
            {
                return _groupPosition;
            }
            set
            {
                if ((_groupPosition != value))
                {
                    this.SendPropertyChanging();
                    this._groupPosition = value;
                    this.SendPropertyChanged("GroupPosition");
                }
            }
        }

        private int _idBadge;
        
        /// <summary>
        /// The only column marked IsPrimaryKey, so IDBadge alone identifies a row. IDPsBadge below
        /// is an ordinary column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idBadge", Name="id_badge", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDBadge
        {
            get
            {
                return _idBadge;
            }
            set
            {
                if ((_idBadge != value))
                {
                    this.SendPropertyChanging();
                    this._idBadge = value;
                    this.SendPropertyChanged("IDBadge");
                }
            }
        }

        private int _idGroup;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idGroup", Name="id_group", DbType="int", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDGroup
        {
            get
            {
                return _idGroup;
            }
            set
            {
                if ((_idGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idGroup = value;
                    this.SendPropertyChanged("IDGroup");
                }
            }
        }

        private int _idPsBadge;
        
        /// <summary>
        /// Not part of the key, so nothing in this mapping requires it to be unique.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idPsBadge", Name="id_ps_badge", DbType="int", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDPsBadge
        {
            get
            {
                return _idPsBadge;
            }
            set
            {
                if ((_idPsBadge != value))
                {
                    this.SendPropertyChanging();
                    this._idPsBadge = value;
                    this.SendPropertyChanged("IDPsBadge");
                }
            }
        }

        private int _scoring;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_scoring", Name="scoring", DbType="int", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int Scoring
        {
            get
            {
                return _scoring;
            }
            set
            {
                if ((_scoring != value))
                {
                    this.SendPropertyChanging();
                    this._scoring = value;
                    this.SendPropertyChanged("Scoring");
                }
            }
        }

        private string _type;
        
        /// <summary>
        /// varchar(32) bounds the stored text, but the setter accepts any length; over-long text is
        /// left for the database to handle.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_type", Name="type", DbType="varchar(32)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Compared by content, so assigning equal text held in a different string instance
                // changes nothing and raises no events.
                if ((_type != value))
                {
                    this.SendPropertyChanging();
                    this._type = value;
                    this.SendPropertyChanged("Type");
                }
            }
        }

        private byte _validated;
        
        /// <summary>
        /// The byte property can hold 0 to 255. The tinyint(1) display width does not restrict it
        /// to 0 and 1 here.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_validated", Name="validated", DbType="tinyint(1) unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public byte Validated
        {
            get
            {
                return _validated;
            }
            set
            {
                if ((_validated != value))
                {
                    this.SendPropertyChanging();
                    this._validated = value;
                    this.SendPropertyChanged("Validated");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Runs before each field write, so a handler can still read the old value through the
        /// matching getter.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Runs after the write, with the property's name, so a handler reading that property here
        /// gets the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all PsBadge instances, since the args carry no per-change data.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
