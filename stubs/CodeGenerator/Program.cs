// Stand-in for the code generator that the studio's Build runs (r2GenCodeCmdLineApp.exe).
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace CodeGenerator
{
    /// <summary>
    /// For each form file given ("DataWindow.&lt;name&gt;.dw.xml" in the working folder) writes
    /// "&lt;file&gt;.cs": a class in namespace DataWindow that builds the form's controls with the
    /// name, text, position, size and tab index the file holds, and every other property the file
    /// sets, the field mapping of the form's providers included. A container file (".dwc.xml",
    /// whose root names no type) becomes a DWContainer.
    /// </summary>
    public static class Program
    {
        private const string ContainerType = "Velneto.RISr2.DataWindow.DataWindowBase.DWContainer";

        /// <summary>
        /// Sets a property given as text: the control's own, else the one an extender provider of
        /// the form (a field of the class) gives it.
        /// </summary>
        private const string SetMethod = @"
        private void Set(global::System.Windows.Forms.Control control, string name, string value)
        {
            global::System.ComponentModel.PropertyDescriptor property = global::System.ComponentModel.TypeDescriptor.GetProperties(control)[name];
            if (property != null)
            {
                property.SetValue(control, property.Converter.ConvertFromInvariantString(value));
                return;
            }
            foreach (global::System.Reflection.FieldInfo field in GetType().GetFields())
            {
                global::System.Reflection.MethodInfo setter = field.FieldType.GetMethod(""Set"" + name);
                if (setter != null && field.GetValue(this) is global::System.ComponentModel.IExtenderProvider)
                {
                    global::System.Type type = setter.GetParameters()[1].ParameterType;
                    setter.Invoke(field.GetValue(this), new object[] { control, global::System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value) });
                    return;
                }
            }
        }";

        public static int Main(string[] args)
        {
            int failures = 0;
            foreach (string file in args)
            {
                try
                {
                    File.WriteAllText(file + ".cs", Generate(XElement.Load(file)));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(file + ": " + e.Message);
                    failures++;
                }
            }
            return failures;
        }

        public static string Generate(XElement root)
        {
            string className = Identifier((string)root.Attribute("name"));
            StringBuilder code = new StringBuilder();
            code.AppendLine("namespace DataWindow.Forms");
            code.AppendLine("{");
            code.AppendLine("    public class " + className + " : " + TypeName(root));
            code.AppendLine("    {");
            code.AppendLine("        public " + className + "()");
            code.AppendLine("        {");
            int counter = 0;
            AppendChildren(code, root, "this", ref counter);
            AppendProperties(code, root, "this");
            code.AppendLine("        }");
            code.AppendLine(SetMethod);
            code.AppendLine("    }");
            code.AppendLine("}");
            return code.ToString();
        }

        private static void AppendChildren(StringBuilder code, XElement parent, string parentVariable, ref int counter)
        {
            foreach (XElement child in parent.Elements("Object"))
            {
                string variable = "c" + counter++;
                code.AppendLine("            " + TypeName(child) + " " + variable + " = new " + TypeName(child) + "();");
                AppendChildren(code, child, variable, ref counter);
                AppendProperties(code, child, variable);
                code.AppendLine("            " + parentVariable + ".Controls.Add(" + variable + ");");
            }
        }

        private static void AppendProperties(StringBuilder code, XElement element, string variable)
        {
            foreach (XElement property in element.Elements("Property"))
            {
                string name = ((string)property.Attribute("name")).Trim();
                string value = property.Value.Trim();
                string expression = null;
                switch (name)
                {
                    case "Name":
                    case "Text":
                        expression = Literal(value);
                        break;
                    case "Location":
                        expression = "new System.Drawing.Point(" + Pair(value) + ")";
                        break;
                    case "Size":
                        expression = "new System.Drawing.Size(" + Pair(value) + ")";
                        break;
                    case "TabIndex":
                        int tabIndex;
                        expression = int.TryParse(value, out tabIndex) ? tabIndex.ToString() : null;
                        break;
                    default:
                        if (!property.HasElements)
                        {
                            code.AppendLine("            Set(" + variable + ", " + Literal(name) + ", " + Literal(value) + ");");
                        }
                        break;
                }
                if (expression != null)
                {
                    code.AppendLine("            " + variable + "." + name + " = " + expression + ";");
                }
            }
        }

        private static string TypeName(XElement element)
        {
            string type = (string)element.Attribute("type") ?? ContainerType;
            return "global::" + type.Split(',')[0].Trim();
        }

        private static string Literal(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }

        private static string Pair(string value)
        {
            string[] parts = value.Split(',');
            return int.Parse(parts[0].Trim()) + ", " + int.Parse(parts[1].Trim());
        }

        private static string Identifier(string name)
        {
            string identifier = Regex.Replace(name, "[^A-Za-z0-9_]", "_");
            return char.IsDigit(identifier[0]) ? "_" + identifier : identifier;
        }
    }
}
