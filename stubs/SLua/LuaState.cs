// Replacement for SLua's LuaState, not SLua's code: a KeraLua state with the standard libraries,
// print routed to Debug.Log, and the bindings (every LuaObject subclass with a static reg) loaded.
using System;
using System.Linq;
using System.Reflection;
using KeraLua;

namespace SLua
{
    public class LuaState
    {
        public static LuaState main;

        // Sets print and returns the function that builds a bound type from the members that
        // createTypeMetatable hands it.
        const string Setup = @"
local log = ...
print = function(...)
  local t = table.pack(...)
  for i = 1, t.n do t[i] = tostring(t[i]) end
  log(table.concat(t, '\t'))
end
local function check(ok, ...)
  if ok then return ... end
  error((...), 2)
end
local function wrap(f)
  return f and function(...) return check(f(...)) end
end
local function wrapAll(methods, props)
  for k, f in pairs(methods) do methods[k] = wrap(f) end
  for k, p in pairs(props) do p.get, p.set = wrap(p.get), wrap(p.set) end
end
local function index(methods, props, base)
  return function(t, k)
    local f = methods[k]
    if f ~= nil then return f end
    local p = props[k]
    if p then
      if p.get then return p.get(t) end
      error(k .. ' cannot be read', 2)
    end
    if base then return base.__index(t, k) end
  end
end
local function newindex(props, base)
  return function(t, k, v)
    local p = props[k]
    if p then
      if p.set then p.set(t, v) return end
      error(k .. ' cannot be written', 2)
    end
    if base then return base.__newindex(t, k, v) end
    error('no member ' .. tostring(k) .. ' to write', 2)
  end
end
local registry = debug.getregistry()
registry.slua_ud, registry.slua_fn = {}, {}
return function(name, key, baseKey, methods, props, staticMethods, staticProps)
  wrapAll(methods, props)
  wrapAll(staticMethods, staticProps)
  local base = registry[baseKey]
  registry[key] = { __name = name, __index = index(methods, props, base), __newindex = newindex(props, base) }
  _G[name] = setmetatable(staticMethods, { __index = index({}, staticProps), __newindex = newindex(staticProps) })
end";

        static readonly KeraLua.LuaFunction log = Log;
        readonly Lua L;

        public LuaState()
        {
            L = new Lua(true);
            Check(L.LoadString(Setup, "slua"));
            L.PushCFunction(log);
            Check(L.PCall(1, 1, 0));
            L.SetField((int)LuaRegistry.Index, "slua_class");
            string slua = typeof(LuaObject).Assembly.GetName().Name;
            var loaded = AppDomain.CurrentDomain.GetAssemblies();
            var bindings = loaded.Concat(loaded.SelectMany(a => a.GetReferencedAssemblies()).Select(Assembly.Load)).Distinct()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == slua));
            foreach (var type in bindings.SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(LuaObject))))
                type.GetMethod("reg", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, new[] { typeof(IntPtr) })
                    ?.Invoke(null, new object[] { L.Handle });
            main = this;
        }

        static int Log(IntPtr l)
        {
            try
            {
                UnityEngine.Debug.Log(Lua.FromIntPtr(l).ToString(1, false));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            return 0;
        }

        // A Lua error is thrown with its message.
        void Check(LuaStatus status)
        {
            if (status != LuaStatus.OK)
            {
                string message = L.ToString(-1, false);
                L.Pop(1);
                throw new Exception(message);
            }
        }

        public object doString(string str) => Result(L.LoadString(str));

        public object doFile(string fn) => Result(L.LoadFile(fn));

        object Result(LuaStatus loaded)
        {
            Check(loaded);
            Check(L.PCall(0, 1, 0));
            object o = LuaObject.ToObject(L, -1);
            L.Pop(1);
            return o;
        }

        // A global's value: a LuaTable, LuaFunction, C# object, number, string or bool.
        public object this[string path]
        {
            get
            {
                L.GetGlobal(path);
                object o = LuaObject.ToObject(L, -1);
                L.Pop(1);
                return o;
            }
        }
    }
}
