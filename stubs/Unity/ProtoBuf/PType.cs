// Stand-in for the ProtoBuf.PType map of the ILRuntime-era protobuf-net fork (not in protobuf-net): message name <-> type.
using System;
using System.Collections.Generic;

namespace ProtoBuf
{
    public static class PType
    {
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        private static readonly Dictionary<Type, string> s_Names = new Dictionary<Type, string>();
        private static readonly object s_Lock = new object();

        public static void RegisterType(string name, Type type)
        {
            lock (s_Lock)
            {
                s_Types[name] = type;
                s_Names[type] = name;
            }
        }

        // The type registered under name; null if none.
        public static Type FindType(string name)
        {
            lock (s_Lock)
            {
                Type t;
                return s_Types.TryGetValue(name, out t) ? t : null;
            }
        }

        // The name the type was registered under, else "Shark." + its name.
        public static string GetName(Type type)
        {
            lock (s_Lock)
            {
                string n;
                return s_Names.TryGetValue(type, out n) ? n : "Shark." + type.Name;
            }
        }
    }
}
