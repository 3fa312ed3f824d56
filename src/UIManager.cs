using SLua;
using UnityEngine;

namespace UI.Controller
{
    public class UIManager
    {
        /// <summary>
        /// funcName is "Table:Method": calls that method of that global Lua table with the table as
        /// self, then sParam and nParam.
        /// </summary>
        public static void CallLuaFuncParam(string funcName, string sParam, int nParam)
        {
            string[] names = funcName.Split(':');
            LuaTable table = LuaState.main == null ? null : LuaState.main[names[0]] as LuaTable;
            LuaFunction func = table == null || names.Length < 2 ? null : table[names[1]] as LuaFunction;
            if (func == null)
            {
                Debug.LogError("UIManager.CallLuaFuncParam: no Lua function " + funcName);
                return;
            }
            func.call(table, sParam, nParam);
        }
    }
}
