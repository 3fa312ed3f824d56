using System;
using System.Collections.Generic;

namespace SLua
{
    public partial class LuaDelegation : LuaObject
    {
        static Dictionary<LuaFunction, ChangeNumber.stepCallBack> stepCallBacks = new Dictionary<LuaFunction, ChangeNumber.stepCallBack>();

        /// <summary>
        /// The value at p is a Lua function (returns 0), or a table {"+=", f} (returns 1) or
        /// {"-=", f} (returns 2). The same Lua function always gives the same delegate, so -=
        /// removes what += added.
        /// </summary>
        static internal int checkDelegate(IntPtr l, int p, out ChangeNumber.stepCallBack ua)
        {
            object value;
            checkType(l, p, out value);
            int op = 0;
            LuaTable table = value as LuaTable;
            if (table != null)
            {
                string sop = table[1] as string;
                op = sop == "+=" ? 1 : sop == "-=" ? 2 : -1;
                value = table[2];
            }
            LuaFunction func = (LuaFunction)value;
            if (!stepCallBacks.TryGetValue(func, out ua))
            {
                ua = (go, i, s) => func.call(go, i, s);
                stepCallBacks[func] = ua;
            }
            return op;
        }
    }
}
