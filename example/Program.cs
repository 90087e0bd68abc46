// The example host: it plays the native client's part. Its arguments are the server URL and the
// service ID; then each line "Method arg ..." (the last argument takes the rest of the line) calls
// that method of ZenbeNex with ANSI strings and prints the reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

class Program
{
    static unsafe void Main(string[] args)
    {
        Module1.c_800URL = args[0].ToCharArray();
        Module1.c_800ID = args[1].ToCharArray();
        ZenbeNex zenbeNex = new ZenbeNex();

        MethodInfo[] methods = typeof(ZenbeNex).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            MethodInfo method = methods.FirstOrDefault(m => m.Name == words[0]);
            if (method == null)
            {
                Console.WriteLine("usage: Method arg ..., Method one of " + string.Join(", ", methods.Select(m => m.Name)));
                continue;
            }
            // SendTXTMsg's msgTime and isSystemMsg are the host's own: the current time and false.
            ParameterInfo[] parameters = method.GetParameters();
            string[] names = parameters.Select(p => p.Name).Where(n => n != "msgTime" && n != "isSystemMsg").ToArray();
            string[] values = words.Length < 2 ? new string[0] : words[1].Split(' ', names.Length);
            if (values.Length < names.Length)
            {
                Console.WriteLine("usage: " + method.Name + " " + string.Join(" ", names));
                continue;
            }

            List<IntPtr> strings = new List<IntPtr>();
            object[] arguments = new object[parameters.Length];
            for (int i = 0, next = 0; i < parameters.Length; i++)
            {
                if (parameters[i].Name == "isSystemMsg")
                {
                    arguments[i] = false;
                    continue;
                }
                string value = parameters[i].Name == "msgTime" ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : values[next++];
                strings.Add(Marshal.StringToHGlobalAnsi(value));
                arguments[i] = Pointer.Box(strings[strings.Count - 1].ToPointer(), typeof(sbyte*));
            }
            sbyte* reply = (sbyte*)Pointer.Unbox(method.Invoke(zenbeNex, arguments));
            Console.WriteLine(new string(reply));
            Marshal.FreeHGlobal((IntPtr)reply);
            strings.ForEach(Marshal.FreeHGlobal);
        }
    }
}
