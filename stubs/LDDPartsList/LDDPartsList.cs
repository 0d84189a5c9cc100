// Replacement for the LDD Parts List program, which this machine lacks.
// LDDPartsList "<model.lxf>" "<scheme.xsl>": applies the scheme to the model's LXFML
// and writes the result to the file "partslist" in this program's folder.
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using ICSharpCode.SharpZipLib.Zip;

namespace LDDPartsList
{
    static class Program
    {
        static void Main(string[] args)
        {
            XslCompiledTransform scheme = new XslCompiledTransform();
            scheme.Load(Path.GetFullPath(args[1]));
            string partslist = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "partslist");

            using (ZipFile model = new ZipFile(args[0]))
            {
                foreach (ZipEntry entry in model)
                {
                    if (entry.IsFile && entry.Name.EndsWith(".LXFML", StringComparison.OrdinalIgnoreCase))
                    {
                        using (XmlReader lxfml = XmlReader.Create(model.GetInputStream(entry)))
                        using (StreamWriter writer = new StreamWriter(partslist))
                        {
                            scheme.Transform(lxfml, null, writer);
                        }
                        break;
                    }
                }
            }
        }
    }
}
