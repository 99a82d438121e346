/*
 * Fixed-size grid that stores values in a dictionary keyed by column and row, and keeps the empty
 * cells in a list in row-major order. Add without a location fills the first empty cell, and Add
 * with a location refuses cells that are filled or out of range. Remove frees a cell and puts it
 * back in order, so later Add calls fill gaps from the top left first. With the parameterless
 * constructor, SetSize must be called before anything else, and any call to SetSize discards all
 * content.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LotteryBase
{
    public class Table<T> : IEnumerable<KeyValuePair<TableLocation, T>>
    {
        public TableLocation MaxLoca { get; private set; }
        public bool IsFull { get { return _nullLoca.Count == 0; } }
        private Dictionary<TableLocation, T> storage;
        /// <summary>
        /// Empty cells in row-major order: (0,0), (1,0) and so on, then (0,1).
        /// </summary>
        private List<TableLocation> _nullLoca;
        public Table() { }
        public Table(int maxColumn, int maxRow) { SetSize(maxColumn, maxRow); }

        public void SetSize(int maxColumn, int maxRow)
        {
            if (maxColumn <= 0 || maxRow <= 0) throw new Exception("行或者列不能小于等于0");
            // MaxLoca holds the last valid indexes, so SetSize(3, 2) gives column 2, row 1.
            MaxLoca = new TableLocation(maxColumn - 1, maxRow - 1);
            storage = new Dictionary<TableLocation, T>();
            _nullLoca = new List<TableLocation>();
            for (int row = 0; row < maxRow; row++)
            {
                for (int column = 0; column < maxColumn; column++)
                {
                    _nullLoca.Add(new TableLocation(column, row));
                }
            }
        }
        //检测位置能否写入
        public LocationState GetLocationState(TableLocation loca)
        {
            // Negative indexes pass this range test and come back as NotEmpty, because they are
            // never in the empty list; Contains compares both struct fields and scans the list
            // linearly.
            if (loca.Column > MaxLoca.Column || loca.Row > MaxLoca.Row) return LocationState.OutRange;
            else if (!_nullLoca.Contains(loca)) return LocationState.NotEmpty;
            else return LocationState.Usable;
        }

        private void CheckLocation(TableLocation loca)
        {
            LocationState locaState = this.GetLocationState(loca);
            if (locaState == LocationState.NotEmpty)
                throw new Exception("该位置已有数据");
            if (locaState == LocationState.OutRange)
                throw new Exception("该位置超出定义范围");
        }

        public TableLocation Add(T obj)
        {
            if (IsFull) throw new Exception("无法继续添加，表已经装满了");
            // Takes the first empty cell in row-major order, so after (1,0) is removed from a full
            // table the next Add writes there.
            TableLocation loca = _nullLoca[0];
            storage.Add(loca, obj);
            _nullLoca.Remove(loca);
            return loca;
        }

        public void Add(TableLocation loca, T obj)
        {
            CheckLocation(loca);
            storage.Add(loca, obj);
            _nullLoca.Remove(loca);
        }

        public bool NullLocaMatch(Table<T> obj)
        {
            // Tables match when they have the same size and exactly the same set of empty cells;
            // stored values are not compared.
            if (!MaxLoca.Equals(obj.MaxLoca) || obj._nullLoca.Count != _nullLoca.Count) return false;
            foreach (TableLocation item in obj._nullLoca)
            {
                if (!this._nullLoca.Contains(item)) return false;
            }
            return true;
        }

        public T Peek(TableLocation loca)
        {
            // Throws KeyNotFoundException for an empty cell.
            return storage[loca];
        }

        public T Remove(TableLocation loca)
        {
            if (!storage.ContainsKey(loca)) throw new Exception("该位置没有数据");
            T returnObj = storage[loca];
            storage.Remove(loca);
            bool inserted = false;
            // Inserts before the first empty cell that comes later in row-major order, so the list
            // stays sorted; the cell is appended if none comes later.
            for (int i = 0; i < _nullLoca.Count; i++)
            {
                if (loca < _nullLoca[i])
                {
                    _nullLoca.Insert(i, loca);
                    inserted = true;
                    break;
                }
            }
            if (!inserted) _nullLoca.Add(loca);
            return returnObj;
        }

        public IEnumerator<KeyValuePair<TableLocation, T>> GetEnumerator()
        {
            // Dictionary enumeration order is not specified, so entries may not come out in
            // row-major order.
            return storage.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return storage.GetEnumerator();
        }
    }

    /// <summary>
    /// Column and row pair; Dictionary keys and List.Contains rely on the default struct equality,
    /// which compares both fields.
    /// </summary>
    public struct TableLocation
    {
        public int Column;

        public int Row;
        public TableLocation(int column, int row)
        {
            Column = column;
            Row = row;
        }
        /// <summary>
        /// Row-major order, where the row decides first and the column breaks ties, so (5,0) &lt;
        /// (0,1).
        /// </summary>
        public static bool operator <(TableLocation a, TableLocation b)
        {
            if (a.Row == b.Row)
                return a.Column < b.Column;
            else if (a.Row < b.Row)
                return true;
            return false;
        }
        public static bool operator >(TableLocation a, TableLocation b)
        {
            if (a.Row == b.Row)
                return a.Column > b.Column;
            else if (a.Row > b.Row)
                return true;
            return false;
        }
    }
}
