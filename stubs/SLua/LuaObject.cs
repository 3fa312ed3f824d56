// Replacement for SLua (namespaces SLua and LuaInterface), not SLua's code: the members that the
// generated bindings and the project's joins call, on the KeraLua package. A C# function answers
// "true, results..." or, through error(), "false, message"; the Lua closure that wraps it drops the
// true or raises the message, so no Lua error is ever raised from C#.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);
}

namespace SLua
{
    using LuaInterface;

    public class CustomLuaClassAttribute : Attribute { }

    public class CustomExLuaClassAttribute : Attribute { }

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaObject
    {
        // C# objects that reach Lua, by the id that their userdata holds.
        static readonly List<object> objects = new List<object>();
        static readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        // Lua functions that reached C#, by the id that the registry's slua_fn table gives them.
        static readonly List<LuaFunction> functions = new List<LuaFunction>();
        // Registered delegates, kept alive while Lua holds them.
        static readonly List<KeraLua.LuaFunction> kept = new List<KeraLua.LuaFunction>();
        // The type that getTypeTable began: (instance, property, name, get or method, set).
        static string typeName;
        static List<(bool, bool, string, LuaCSFunction, LuaCSFunction)> members;

        internal static Lua Get(IntPtr l) => Lua.FromIntPtr(l);

        public static object checkSelf(IntPtr l)
        {
            var L = Get(l);
            return L.IsUserData(1) ? ToObject(L, 1) : throw new ArgumentException("self is not a C# object");
        }

        public static bool checkType(IntPtr l, int p, out bool v)
        {
            var L = Get(l);
            v = L.IsBoolean(p) ? L.ToBoolean(p) : throw Expected(L, p, "boolean");
            return true;
        }

        public static bool checkType(IntPtr l, int p, out float v)
        {
            var L = Get(l);
            v = (float)(L.ToNumberX(p) ?? throw Expected(L, p, "number"));
            return true;
        }

        public static bool checkType(IntPtr l, int p, out int v)
        {
            var L = Get(l);
            v = (int)(L.ToIntegerX(p) ?? throw Expected(L, p, "integer"));
            return true;
        }

        public static bool checkType(IntPtr l, int p, out string v)
        {
            var L = Get(l);
            v = L.IsNil(p) ? null : L.IsStringOrNumber(p) ? L.ToString(p, false) : throw Expected(L, p, "string");
            return true;
        }

        // C# objects (GameObject and such), and LuaTable or LuaFunction.
        public static bool checkType<T>(IntPtr l, int p, out T v) where T : class
        {
            var L = Get(l);
            object o = ToObject(L, p);
            v = o as T;
            if (o != null && v == null) throw Expected(L, p, typeof(T).Name);
            return true;
        }

        public static bool checkValueType<T>(IntPtr l, int p, out T v) where T : struct
        {
            var L = Get(l);
            v = ToObject(L, p) is T t ? t : throw Expected(L, p, typeof(T).Name);
            return true;
        }

        static Exception Expected(Lua L, int p, string type) =>
            new ArgumentException($"argument {p}: {type} expected, got {L.TypeName(L.Type(p))}");

        public static void pushValue(IntPtr l, object o) => Push(Get(l), o);

        public static int error(IntPtr l, Exception e)
        {
            var L = Get(l);
            L.PushBoolean(false);
            L.PushString(e.Message);
            return 2;
        }

        internal static void Push(Lua L, object o)
        {
            switch (o)
            {
                case null: L.PushNil(); break;
                case bool b: L.PushBoolean(b); break;
                case int i: L.PushInteger(i); break;
                case long n: L.PushInteger(n); break;
                case float f: L.PushNumber(f); break;
                case double d: L.PushNumber(d); break;
                case string s: L.PushString(s); break;
                case LuaVar v: L.RawGetInteger(LuaRegistry.Index, v.reference); break;
                default: PushObject(L, o); break;
            }
        }

        // One userdata an object; its metatable is that of its nearest registered type.
        static void PushObject(Lua L, object o)
        {
            if (!objectIds.TryGetValue(o, out int id))
            {
                id = objects.Count;
                objects.Add(o);
                objectIds[o] = id;
            }
            L.GetField(LuaRegistry.Index, "slua_ud");
            if (L.RawGetInteger(-1, id) == LuaType.Nil)
            {
                L.Pop(1);
                Marshal.WriteInt32(L.NewUserData(4), id);
                for (var t = o.GetType(); t != null; t = t.BaseType)
                {
                    if (L.GetField(LuaRegistry.Index, "slua:" + t.FullName) != LuaType.Nil)
                    {
                        L.SetMetaTable(-2);
                        break;
                    }
                    L.Pop(1);
                }
                L.PushCopy(-1);
                L.RawSetInteger(-3, id);
            }
            L.Remove(-2);
        }

        internal static object ToObject(Lua L, int p)
        {
            p = L.AbsIndex(p);
            switch (L.Type(p))
            {
                case LuaType.Boolean: return L.ToBoolean(p);
                case LuaType.Number: return L.ToNumber(p);
                case LuaType.String: return L.ToString(p, false);
                case LuaType.Table: return new LuaTable(L, p);
                case LuaType.UserData: return objects[Marshal.ReadInt32(L.ToUserData(p))];
                case LuaType.Function:
                    L.GetField(LuaRegistry.Index, "slua_fn");
                    L.PushCopy(p);
                    if (L.RawGet(-2) == LuaType.Nil)
                    {
                        functions.Add(new LuaFunction(L, p));
                        L.Pop(1);
                        L.PushCopy(p);
                        L.PushInteger(functions.Count - 1);
                        L.RawSet(-3);
                        L.PushInteger(functions.Count - 1);
                    }
                    var f = functions[(int)L.ToInteger(-1)];
                    L.Pop(2);
                    return f;
                default: return null;
            }
        }

        public static void getTypeTable(IntPtr l, string t)
        {
            typeName = t;
            members = new List<(bool, bool, string, LuaCSFunction, LuaCSFunction)>();
        }

        // A method named with _s is static, and takes the name without it.
        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            string name = f.Method.Name;
            bool instance = !name.EndsWith("_s");
            members.Add((instance, false, instance ? name : name.Substring(0, name.Length - 2), f, null));
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance) =>
            members.Add((instance, true, name, get, set));

        // Builds the type: its instance members on a metatable, its static ones on a global table
        // named as the type. A base type with no binding of its own is left out.
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            var L = Get(l);
            L.GetField(LuaRegistry.Index, "slua_class");
            L.PushString(typeName);
            L.PushString("slua:" + self.FullName);
            L.PushString("slua:" + parent?.FullName);
            foreach (bool instance in new[] { true, false })
            {
                L.NewTable();
                L.NewTable();
                foreach (var (memberInstance, property, name, get, set) in members)
                {
                    if (memberInstance != instance) continue;
                    if (property)
                    {
                        L.NewTable();
                        PushFunction(L, get);
                        L.SetField(-2, "get");
                        PushFunction(L, set);
                        L.SetField(-2, "set");
                        L.SetField(-2, name);
                    }
                    else
                    {
                        PushFunction(L, get);
                        L.SetField(-3, name);
                    }
                }
            }
            if (L.PCall(7, 0, 0) != LuaStatus.OK) throw new Exception(L.ToString(-1, false));
        }

        static void PushFunction(Lua L, LuaCSFunction f)
        {
            if (f == null)
            {
                L.PushBoolean(false);
                return;
            }
            var kf = new KeraLua.LuaFunction(f);
            kept.Add(kf);
            L.PushCFunction(kf);
        }
    }

    // SLua's base of LuaTable and LuaFunction: a Lua value held in the registry.
    public class LuaVar
    {
        internal readonly Lua L;
        internal readonly int reference;

        internal LuaVar(Lua L, int p)
        {
            this.L = L.MainThread;
            L.PushCopy(p);
            reference = L.Ref(LuaRegistry.Index);
        }
    }

    public class LuaTable : LuaVar
    {
        internal LuaTable(Lua L, int p) : base(L, p) { }

        public object this[string key] => Read(() => L.PushString(key));

        public object this[int index] => Read(() => L.PushInteger(index));

        object Read(Action pushKey)
        {
            L.RawGetInteger(LuaRegistry.Index, reference);
            pushKey();
            L.RawGet(-2);
            object o = LuaObject.ToObject(L, -1);
            L.Pop(2);
            return o;
        }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(Lua L, int p) : base(L, p) { }

        // Calls in protected mode; a Lua error is thrown with its message. Returns the first result.
        public object call(params object[] args)
        {
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, reference);
            foreach (var a in args) LuaObject.Push(L, a);
            try
            {
                if (L.PCall(args.Length, 1, 0) != LuaStatus.OK) throw new Exception(L.ToString(-1, false));
                return LuaObject.ToObject(L, -1);
            }
            finally
            {
                L.SetTop(top);
            }
        }
    }
}
