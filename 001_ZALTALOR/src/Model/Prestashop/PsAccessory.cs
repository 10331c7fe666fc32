using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Unlike the other records here, this one raises no change events and marks no column as key.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAccessory
    {
        private uint _idpRoduct1;

        private uint _idpRoduct2;

        public PsAccessory()
        {
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idpRoduct1", Name = "id_product_1", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDProduct1
        {
            get
            {
                return this._idpRoduct1;
            }
            set
            {
                // With no listeners to tell, this check only skips storing an equal value.
                if ((this._idpRoduct1 != value))
                {
                    this._idpRoduct1 = value;
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idpRoduct2", Name = "id_product_2", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDProduct2
        {
            get
            {
                return this._idpRoduct2;
            }
            set
            {
                if ((this._idpRoduct2 != value))
                {
                    this._idpRoduct2 = value;
                }
            }
        }
    }
}
