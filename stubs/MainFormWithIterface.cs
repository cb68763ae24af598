// Stand-in for the host program: loads the draw methods beside it and runs one named on the command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Calveren.Plugin;
namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        ValueTuple<string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>> DrawMethod();
    }
    static class Program
    {
        static void Main(string[] args)
        {
            var actions = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
            var folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            foreach (var file in Directory.GetFiles(folder, "DrawMethod_*.dll"))
                foreach (var type in Assembly.LoadFrom(file).GetTypes().Where(t => typeof(IDrawMethod).IsAssignableFrom(t) && !t.IsAbstract))
                {
                    var method = ((IDrawMethod)Activator.CreateInstance(type)).DrawMethod();
                    foreach (var name in method.Item1) actions[name] = method.Item2;
                }
            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (var pair in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
            {
                double value;
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) d[pair[0]] = value;
                else s[pair[0]] = pair[1];
            }
            actions[args[0]](s, d, new List<ulong>());
            foreach (var o in CCreateObject.Objects)
            {
                Console.WriteLine("object " + o.Key + ", colour " + string.Join(" ", o.Value.Color));
                foreach (var outline in o.Value.Outlines)
                    Console.WriteLine("outline " + string.Join(" ", outline.Select(p => FormattableString.Invariant($"({p.x}, {p.y}, {p.z})"))));
                foreach (var x in o.Value.XData) Console.WriteLine(x.Key + " = " + x.Value);
            }
        }
    }
}
