// Stand-in for the ProtoBuf.PType map of the ILRuntime-era protobuf-net fork (not in protobuf-net): message name <-> type.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace ProtoBuf
{
    public static class PType
    {
        private static readonly ConcurrentDictionary<string, Type> s_Types = new ConcurrentDictionary<string, Type>();
        private static readonly ConcurrentDictionary<Type, string> s_Names = new ConcurrentDictionary<Type, string>();

        public static void RegisterType(string name, Type type)
        {
            s_Types[name] = type;
            s_Names[type] = name;
        }

        public static Type FindType(string name)
        {
            return s_Types.GetValueOrDefault(name);
        }

        public static string GetName(Type type)
        {
            return s_Names.GetValueOrDefault(type, "Shark." + type.Name);
        }
    }
}
