/*
 * Loads a form into the designer host and writes it back as XML, with one reader and one writer
 * shared by the file, undo snapshots and the clipboard. ReadObject creates or reuses components
 * from Object elements and applies Property elements through ReadProperty, retrying failed ones
 * once the children exist. Anything that still fails, or has an unresolved type, goes into mKept
 * under its component. WriteObject walks the sited control tree and writes child objects, then
 * kept objects, then properties from WriteProperty merged with kept ones. Save writes the document
 * from the last flush, flushing first only when none exists, and static caches of types and
 * default instances are shared by all loaders under locks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Velneto.RISr2.DataWindow.DataWindowBase;

namespace Velneto.RISr2.DataWindow.FormDesigner.Loader
{
    /// <summary>
    /// Reads a form from its XML file into a design surface and writes it back:
    /// &lt;Object type="..." name="..." children="Controls"&gt; holds the objects of the child
    /// controls, then one &lt;Property name="..."&gt;value&lt;/Property&gt; per property that differs
    /// from its default, the field mapping included, in name order. Types are found by full name
    /// among the loaded assemblies, whatever assembly the file names. What the loader cannot
    /// place (unknown properties or types) is kept and written back unchanged.
    /// </summary>
    public class BasicHostLoader : BasicDesignerLoader
    {
        /// <summary>The form file, relative to the working folder.</summary>
        public string fileName;

        /// <summary>
        /// Set only by the new-form constructor; a non-null value makes PerformLoad create the form
        /// instead of reading the file.
        /// </summary>
        private readonly Type mRootType;
        private readonly string mRootName;
        /// <summary>
        /// The last flushed document; Save writes this, not the live form.
        /// </summary>
        private XmlDocument mDocument;
        /// <summary>
        /// Elements that could not be applied, per component, in the order met; WriteObject writes
        /// them back into that component's object, and RestoreRoot drops them with their
        /// components.
        /// </summary>
        private readonly Dictionary<IComponent, List<XmlElement>> mKept = new Dictionary<IComponent, List<XmlElement>>();
        /// <summary>
        /// Only names that resolved are cached, so a name missing now can still resolve once its
        /// assembly loads.
        /// </summary>
        private static readonly Dictionary<string, Type> msTypes = new Dictionary<string, Type>();
        /// <summary>
        /// One fresh instance per control type for default comparison; a null entry records that
        /// the type could not be created, so creation is not retried.
        /// </summary>
        private static readonly Dictionary<Type, Control> msNewControls = new Dictionary<Type, Control>();
        private static readonly string[] msFrameworkAssemblyNames = new string[] { "r2ds", "DataWindowBase", "r2Common" };
        /// <summary>
        /// These properties are compared with the parent's value instead of a new control's.
        /// </summary>
        private static readonly string[] msAmbientProperties = new string[] { "BackColor", "ForeColor", "Font", "Cursor", "RightToLeft" };

        /// <summary>
        /// The maker's assemblies the forms and the designer name (typed data sets, data window
        /// base, common controls) are all this framework.
        /// </summary>
        static BasicHostLoader()
        {
            // Process-wide and registered once: a request for any of the listed simple names,
            // whatever its version or key, is answered with the assembly that holds
            // DataWindowBase.DataWindow; other requests get null.
            AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
            {
                string lstrName = new AssemblyName(e.Name).Name;
                return Array.IndexOf(msFrameworkAssemblyNames, lstrName) >= 0 ? typeof(DataWindowBase.DataWindow).Assembly : null;
            };
        }

        /// <summary>A loader for an existing form file.</summary>
        public BasicHostLoader(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>A loader for a new form with a root of the given type and name.</summary>
        public BasicHostLoader(Type rootComponentType, string fileName, string rootName)
        {
            this.fileName = fileName;
            mRootType = rootComponentType;
            mRootName = rootName;
        }

        /// <summary>Builds the form on the surface, from the file or new.</summary>
        protected override void PerformLoad(IDesignerSerializationManager serializationManager)
        {
            IComponent loRoot;
            if (mRootType != null)
            {
                // Providers are added right after the root is created and before any child, as
                // ReadObject does for a loaded root.
                loRoot = LoaderHost.CreateComponent(mRootType, mRootName);
                AddHelpers(loRoot);
                ((Control)loRoot).Size = new Size(500, 350);
                // A DWContainer form starts with a DWTabs named dwTabs1 that fills it.
                if (loRoot is DWContainer)
                {
                    DWTabs loTabs = (DWTabs)LoaderHost.CreateComponent(typeof(DWTabs), "dwTabs1");
                    loTabs.Dock = DockStyle.Fill;
                    ((Control)loRoot).Controls.Add(loTabs);
                }
            }
            else
            {
                XmlDocument loDocument = new XmlDocument();
                loDocument.Load(fileName);
                // A null parent makes ReadObject treat the element as the root; it returns null
                // only when the root type cannot be resolved, which fails the load.
                loRoot = ReadObject(loDocument.DocumentElement, null);
                if (loRoot == null)
                    throw new InvalidOperationException("The form type '" + loDocument.DocumentElement.GetAttribute("type") + "' of '" + fileName + "' is not known.");
            }
            // The root's site name, whether read from the file or given to the constructor,
            // becomes the base component class name.
            SetBaseComponentClassName(loRoot.Site.Name);
        }

        /// <summary>Writes the form into the loader's document.</summary>
        protected override void PerformFlush(IDesignerSerializationManager serializationManager)
        {
            PerformFlushWorker();
        }

        /// <summary>Writes the form as it is now into the loader's document.</summary>
        public void PerformFlushWorker()
        {
            // mDocument is replaced on every flush and reflects the form at that moment.
            mDocument = WriteDocument();
        }

        /// <summary>Writes the loader's document to the form file.</summary>
        public void Save()
        {
            // Save flushes only when nothing has been flushed yet; edits made after a flush are
            // written only after another flush.
            if (mDocument == null)
                PerformFlushWorker();
            if (File.Exists(fileName))
                File.SetAttributes(fileName, FileAttributes.Normal);
            XmlWriterSettings loSettings = new XmlWriterSettings();
            loSettings.Indent = true;
            // Indented with CRLF line breaks, no XML declaration and UTF-8 without a byte order
            // mark; NewLineHandling.None leaves line breaks inside values as they are.
            loSettings.NewLineChars = "\r\n";
            loSettings.NewLineHandling = NewLineHandling.None;
            loSettings.OmitXmlDeclaration = true;
            loSettings.Encoding = new UTF8Encoding(false);
            using (XmlWriter loWriter = XmlWriter.Create(fileName, loSettings))
            {
                mDocument.Save(loWriter);
            }
        }

        #region Snapshots and clipboard

        /// <summary>The form as it is now, as XML text.</summary>
        internal string SerializeRoot()
        {
            // Built from the live form without touching mDocument, so snapshots do not change what
            // Save writes.
            return WriteDocument().OuterXml;
        }

        /// <summary>Puts the form back to a state taken by SerializeRoot.</summary>
        internal void RestoreRoot(string state)
        {
            Control loRoot = (Control)LoaderHost.RootComponent;
            List<Control> lrgChildren = new List<Control>();
            CollectSited(loRoot, lrgChildren);
            // CollectSited lists parents before children, so walking it backwards destroys
            // children first.
            for (int i = lrgChildren.Count - 1; i >= 0; i--)
            {
                // Kept elements belong to the state being replaced, so they go with their
                // components and with the root; the restored state brings its own back through
                // ReadObject.
                mKept.Remove(lrgChildren[i]);
                LoaderHost.DestroyComponent(lrgChildren[i]);
            }
            mKept.Remove(loRoot);
            // The root is kept, not recreated, so its resettable writable properties go back to
            // their defaults before the state is read; Name is left alone, and properties that
            // cannot reset keep their value unless the state sets them.
            foreach (PropertyDescriptor loProperty in TypeDescriptor.GetProperties(loRoot, new Attribute[] { DesignOnlyAttribute.No }))
            {
                if (!loProperty.IsReadOnly && loProperty.Name != "Name" && loProperty.CanResetValue(loRoot))
                    loProperty.ResetValue(loRoot);
            }
            XmlDocument loDocument = new XmlDocument();
            loDocument.LoadXml(state);
            // With a null parent and an existing root, ReadObject applies the root's properties to
            // the current root and rebuilds its children.
            ReadObject(loDocument.DocumentElement, null);
        }

        /// <summary>The controls with their children, as XML text.</summary>
        internal string SerializeControls(IEnumerable<Control> controls)
        {
            XmlDocument loDocument = new XmlDocument();
            // A Controls wrapper holds one Object per control; isRoot is false, so each control's
            // Location is written and paste can offset it.
            XmlElement loList = loDocument.CreateElement("Controls");
            loDocument.AppendChild(loList);
            foreach (Control loControl in controls)
                loList.AppendChild(WriteObject(loDocument, loControl, false));
            return loDocument.OuterXml;
        }

        /// <summary>
        /// Adds the controls of XML text made by SerializeControls to the parent, renaming those
        /// whose name is taken; returns them.
        /// </summary>
        internal List<Control> DeserializeControls(string xml, Control parent)
        {
            XmlDocument loDocument = new XmlDocument();
            loDocument.LoadXml(xml);
            List<Control> lrgControls = new List<Control>();
            // Only direct Object children of the wrapper are read, each created under parent by
            // ReadObject.
            foreach (XmlElement loElement in loDocument.DocumentElement.SelectNodes("Object"))
            {
                // An element of unknown type gives null: it is kept on parent, written back with
                // it, and not returned.
                Control loControl = ReadObject(loElement, parent) as Control;
                if (loControl != null)
                    lrgControls.Add(loControl);
            }
            return lrgControls;
        }

        /// <summary>The sited controls under the parent, parents before their children.</summary>
        internal static void CollectSited(Control parent, List<Control> list)
        {
            foreach (Control loChild in parent.Controls)
            {
                // Unsited controls, and everything under them, are skipped.
                if (loChild.Site == null)
                    continue;
                list.Add(loChild);
                CollectSited(loChild, list);
            }
        }

        #endregion

        #region Reading

        private IComponent ReadObject(XmlElement element, Control parent)
        {
            Type loType = ResolveType(element.GetAttribute("type"));
            if (loType == null)
            {
                // An unknown child type is kept whole on its parent and written back as is; an
                // unknown root is reported only by the null.
                if (parent != null)
                    Keep(parent, element);
                return null;
            }
            IComponent loComponent;
            // The root element reuses an existing root, as when restoring a snapshot, and creates
            // one otherwise.
            if (parent == null && LoaderHost.RootComponent != null)
            {
                loComponent = LoaderHost.RootComponent;
            }
            else
            {
                string lstrName = element.GetAttribute("name");
                // An empty name, or one already in the container as when pasting beside the copied
                // control, lets the host choose a name instead.
                if (lstrName.Length == 0 || LoaderHost.Container.Components[lstrName] != null)
                    loComponent = LoaderHost.CreateComponent(loType);
                else
                    loComponent = LoaderHost.CreateComponent(loType, lstrName);
                // New roots get the providers before their properties are read, so extender
                // properties in the file can be found on the root and its children.
                if (parent == null)
                    AddHelpers(loComponent);
                else if (element.SelectSingleNode("Property[@name='Text']") == null)
                    ((Control)loComponent).Text = "";
            }
            List<XmlElement> lrgFailed = new List<XmlElement>();
            // First pass; properties that fail are retried once the children exist, since some
            // values only convert or apply then, and what fails twice is kept.
            foreach (XmlElement loProperty in element.SelectNodes("Property"))
            {
                if (!ReadProperty(loComponent, loProperty))
                    lrgFailed.Add(loProperty);
            }
            foreach (XmlElement loChild in element.SelectNodes("Object"))
                ReadObject(loChild, (Control)loComponent);
            foreach (XmlElement loProperty in lrgFailed)
            {
                if (!ReadProperty(loComponent, loProperty))
                    Keep(loComponent, loProperty);
            }
            // A child joins its parent only after its own properties and children are set.
            if (parent != null)
                parent.Controls.Add((Control)loComponent);
            return loComponent;
        }

        private static bool ReadProperty(IComponent component, XmlElement element)
        {
            string lstrName = element.GetAttribute("name").Trim();
            // Name is given through CreateComponent, so its element counts as read.
            if (lstrName == "Name")
                return true;
            PropertyDescriptor loProperty = TypeDescriptor.GetProperties(component)[lstrName];
            // An unknown property name fails and ends up kept, as for an extender property whose
            // provider is not on the surface.
            if (loProperty == null)
                return false;
            try
            {
                XmlElement loBinary = element["Binary"];
                if (loProperty.SerializationVisibility == DesignerSerializationVisibility.Content)
                {
                    // Content lists are cleared and refilled with each Item's text as a string,
                    // the only item type WriteProperty writes.
                    IList loList = (IList)loProperty.GetValue(component);
                    loList.Clear();
                    foreach (XmlElement loItem in element.SelectNodes("Item"))
                        loList.Add(loItem.InnerText);
                }
                else if (loBinary != null)
                {
                    // A Binary child holds base64 bytes handed to the converter as a byte array.
                    loProperty.SetValue(component, loProperty.Converter.ConvertFrom(Convert.FromBase64String(loBinary.InnerText)));
                }
                else
                {
                    // Text is trimmed except for string properties, whose spaces and line breaks
                    // count; the invariant conversion matches the writer's.
                    string lstrText = loProperty.PropertyType == typeof(string) ? element.InnerText : element.InnerText.Trim();
                    loProperty.SetValue(component, loProperty.Converter.ConvertFromInvariantString(lstrText));
                }
                return true;
            }
            catch (Exception)
            {
                // Any conversion or setter error reports failure, so the element is retried or
                // kept instead of stopping the load.
                return false;
            }
        }

        /// <summary>
        /// A data window's field mapping, validation and translation providers join the surface so
        /// that their settings show and are saved on every control.
        /// </summary>
        private void AddHelpers(IComponent root)
        {
            DataWindowBase.DataWindow loWindow = root as DataWindowBase.DataWindow;
            if (loWindow == null)
                return;
            // The provider instances come from the data window and are only sited here, under
            // fixed names; a root that is not a DataWindow gets none.
            LoaderHost.Container.Add(loWindow.fieldInfoProvider, "fieldInfoProvider");
            LoaderHost.Container.Add(loWindow.validationiProvider1, "validationiProvider1");
            LoaderHost.Container.Add(loWindow.commonProvider, "commonProvider");
        }

        private void Keep(IComponent component, XmlElement element)
        {
            List<XmlElement> lrgKept;
            // The list is created on first use and keeps elements in the order added.
            if (!mKept.TryGetValue(component, out lrgKept))
            {
                lrgKept = new List<XmlElement>();
                mKept[component] = lrgKept;
            }
            lrgKept.Add(element);
        }

        /// <summary>
        /// The loaded type of that name; only the full name before the first comma counts.
        /// </summary>
        private static Type ResolveType(string typeName)
        {
            // Example: a type attribute "A.B, Lib" is looked up as "A.B".
            string lstrFullName = typeName.Split(',')[0].Trim();
            lock (msTypes)
            {
                Type loType;
                if (msTypes.TryGetValue(lstrFullName, out loType))
                    return loType;
                // Type.GetType with a bare name searches only the calling assembly and the core
                // library; otherwise each loaded assembly is tried in turn and the first match
                // wins.
                loType = Type.GetType(lstrFullName);
                foreach (Assembly loAssembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (loType != null)
                        break;
                    loType = loAssembly.GetType(lstrFullName);
                }
                // Misses are not cached, so an assembly loaded later can still supply the type.
                if (loType != null)
                    msTypes[lstrFullName] = loType;
                return loType;
            }
        }

        #endregion

        #region Writing

        private XmlDocument WriteDocument()
        {
            XmlDocument loDocument = new XmlDocument();
            // The root is written with isRoot true, so its Location is left out.
            loDocument.AppendChild(WriteObject(loDocument, (Control)LoaderHost.RootComponent, true));
            return loDocument;
        }

        private XmlElement WriteObject(XmlDocument document, Control control, bool isRoot)
        {
            XmlElement loObject = document.CreateElement("Object");
            // The assembly qualified name is written, though reading uses only the part before the
            // first comma.
            loObject.SetAttribute("type", control.GetType().AssemblyQualifiedName);
            loObject.SetAttribute("name", NameOf(control));
            loObject.SetAttribute("children", "Controls");
            foreach (Control loChild in control.Controls)
            {
                // Only children sited in this loader's container are written, which leaves out the
                // tab order badges and anything unsited.
                if (loChild.Site != null && loChild.Site.Container == LoaderHost.Container)
                    loObject.AppendChild(WriteObject(document, loChild, false));
            }
            List<XmlElement> lrgKept;
            mKept.TryGetValue(control, out lrgKept);
            lrgKept = lrgKept ?? new List<XmlElement>();
            foreach (XmlElement loKept in lrgKept)
            {
                // Kept objects follow the live children, in the order they were kept.
                if (loKept.Name == "Object")
                    loObject.AppendChild(document.ImportNode(loKept, true));
            }
            // Ordinal order keeps the property order the same across runs and cultures.
            SortedList<string, XmlElement> lrgProperties = new SortedList<string, XmlElement>(StringComparer.Ordinal);
            foreach (PropertyDescriptor loProperty in TypeDescriptor.GetProperties(control, new Attribute[] { DesignOnlyAttribute.No }))
            {
                // Controls is covered by the child objects, the root's Location is not saved, and
                // a name already added is not written twice.
                if (loProperty.Name == "Controls" || (isRoot && loProperty.Name == "Location") || lrgProperties.ContainsKey(loProperty.Name))
                    continue;
                XmlElement loElement = WriteProperty(document, control, loProperty);
                if (loElement != null)
                    lrgProperties.Add(loProperty.Name, loElement);
            }
            foreach (XmlElement loKept in lrgKept)
            {
                string lstrName = loKept.GetAttribute("name").Trim();
                // A kept property is written only when no live property of that name was, so a
                // value the form now has wins over the kept text.
                if (loKept.Name == "Property" && !lrgProperties.ContainsKey(lstrName))
                    lrgProperties.Add(lstrName, (XmlElement)document.ImportNode(loKept, true));
            }
            // Properties follow the child objects; ReadObject reads all properties before any
            // child, whatever their position.
            foreach (XmlElement loElement in lrgProperties.Values)
                loObject.AppendChild(loElement);
            return loObject;
        }

        /// <summary>
        /// The control's name: the one given to the control itself (kept equal to its component
        /// name on renames), else its component name.
        /// </summary>
        private static string NameOf(Control control)
        {
            // Control.Name when set, otherwise the site name; an unsited control without a name
            // gives an empty name.
            return string.IsNullOrEmpty(control.Name) && control.Site != null ? control.Site.Name : control.Name;
        }

        private static XmlElement WriteProperty(XmlDocument document, Control control, PropertyDescriptor property)
        {
            // Hidden properties are never written.
            if (property.SerializationVisibility == DesignerSerializationVisibility.Hidden)
                return null;
            XmlElement loElement = document.CreateElement("Property");
            loElement.SetAttribute("name", property.Name);
            // Name is always written, default or not, from NameOf.
            if (property.Name == "Name")
            {
                loElement.InnerText = NameOf(control);
                return loElement;
            }
            object loValue = property.GetValue(control);
            if (property.SerializationVisibility == DesignerSerializationVisibility.Content)
            {
                IList loList = loValue as IList;
                // Empty or missing lists are not written; a single non-string item drops the whole
                // list, since ReadProperty can only rebuild strings.
                if (loList == null || loList.Count == 0)
                    return null;
                foreach (object loItem in loList)
                {
                    if (!(loItem is string))
                        return null;
                    loElement.AppendChild(document.CreateElement("Item")).InnerText = (string)loItem;
                }
                return loElement;
            }
            // Null, read-only, not-to-serialize and default values are left out; extender
            // properties reach this point too, being among the control's properties once their
            // provider is sited.
            if (loValue == null || property.IsReadOnly || !property.ShouldSerializeValue(control) || IsDefault(control, property, loValue))
                return null;
            TypeConverter loConverter = property.Converter;
            try
            {
                // A string round trip is preferred; a byte array round trip is used only when the
                // string one is missing in either direction, and values with neither are not
                // written.
                if (loConverter.CanConvertFrom(typeof(string)) && loConverter.CanConvertTo(typeof(string)))
                    loElement.InnerText = loConverter.ConvertToInvariantString(loValue);
                else if (loConverter.CanConvertFrom(typeof(byte[])) && loConverter.CanConvertTo(typeof(byte[])))
                    loElement.AppendChild(document.CreateElement("Binary")).InnerText = Convert.ToBase64String((byte[])loConverter.ConvertTo(loValue, typeof(byte[])));
                else
                    return null;
            }
            catch (Exception)
            {
                // A value that fails to convert is left out instead of stopping the save.
                return null;
            }
            return loElement;
        }

        /// <summary>
        /// Whether a control property has the value a new control of the type has, or, for the
        /// colours and font, the value it takes from its parent. A date control's value is the
        /// time it was made, so it counts as default too.
        /// </summary>
        private static bool IsDefault(Control control, PropertyDescriptor property, object value)
        {
            ExtenderProvidedPropertyAttribute loExtender = (ExtenderProvidedPropertyAttribute)property.Attributes[typeof(ExtenderProvidedPropertyAttribute)];
            // Extender properties never count as default, so field mapping and other provider
            // settings are written whenever the earlier checks pass.
            if (loExtender != null && loExtender.Provider != null)
                return false;
            if (control is DateTimePicker && property.Name == "Value")
                return true;
            // A colour, font, cursor or RightToLeft equal to the parent's is left out, so after
            // loading the control keeps taking it from its parent.
            if (control.Parent != null && Array.IndexOf(msAmbientProperties, property.Name) >= 0
                && Equals(value, TypeDescriptor.GetProperties(control.Parent)[property.Name].GetValue(control.Parent)))
                return true;
            Control loNew;
            lock (msNewControls)
            {
                // The first control of each type creates the reference instance; the cache is
                // shared by all loaders.
                if (!msNewControls.TryGetValue(control.GetType(), out loNew))
                {
                    try
                    {
                        loNew = (Control)Activator.CreateInstance(control.GetType());
                    }
                    catch (Exception)
                    {
                        // A type that cannot be created is cached as null, and its remaining
                        // properties then all count as non-default.
                        loNew = null;
                    }
                    msNewControls[control.GetType()] = loNew;
                }
            }
            if (loNew == null)
                return false;
            PropertyDescriptor loNewProperty = TypeDescriptor.GetProperties(loNew)[property.Name];
            // A property missing on the new instance counts as non-default.
            return loNewProperty != null && Equals(value, loNewProperty.GetValue(loNew));
        }

        #endregion
    }
}
