// Stand-in for SLua's LuaTable: a Lua table handed to C#, read by key or enumerated as key/value pairs.
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    public class LuaTable : IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        readonly LuaState state;
        internal readonly int reference;

        internal LuaTable(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        /// <summary>
        /// This indexer is read-only here. SLua's LuaTable indexer also has a setter that stores a
        /// value under the key.
        /// </summary>
        public object this[string key]
        {
            get
            {
                Lua L = state.lua;
                L.RawGetInteger(LuaRegistry.Index, reference);
                L.PushString(key);
                L.RawGet(-2);
                object v = state.toObject(L, -1);
                L.Pop(2);
                return v;
            }
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            Lua L = state.lua;
            var pairs = new List<TablePair>();
            L.RawGetInteger(LuaRegistry.Index, reference);
            L.PushNil();
            while (L.Next(-2))
            {
                pairs.Add(new TablePair { key = state.toObject(L, -2), value = state.toObject(L, -1) });
                L.Pop(1);
            }
            L.Pop(1);
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
