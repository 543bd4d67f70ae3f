using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace r2Common.Fields
{
    /// <summary>
    /// The fields of a report document, kept beside the document as XML (the MAP columns of report
    /// templates and auto texts).
    /// </summary>
    [XmlRoot("DocumentMap")]
    public class DocumentMap
    {
        private static readonly XmlSerializer msSerializer = new XmlSerializer(typeof(DocumentMap));

        private List<Field> mFields = new List<Field>();
        private List<Field> mOldFields = new List<Field>();

        /// <summary>Every field of the map.</summary>
        [XmlArrayItem(typeof(Field)), XmlArrayItem(typeof(InternalField)), XmlArrayItem(typeof(DataField))]
        public List<Field> Fields
        {
            get { return mFields; }
            set { mFields = value ?? new List<Field>(); }
        }

        /// <summary>The fields filled from the RIS.</summary>
        [XmlIgnore]
        public List<DataField> DataFields
        {
            get { return mFields.OfType<DataField>().ToList(); }
        }

        /// <summary>
        /// The fields of the map last inserted by <see cref="InsertDocumentMap"/>, with the Ids they
        /// had there, in the order of the fields that method returned.
        /// </summary>
        [XmlIgnore]
        public List<Field> OldFields
        {
            get { return mOldFields; }
        }

        /// <summary>
        /// Adds the field under the given parent, with the next free Id.
        /// </summary>
        public Field AddField(Field field, int parentId)
        {
            field.Id = NextId();
            field.ParentId = parentId;
            mFields.Add(field);
            return field;
        }

        /// <summary>
        /// Removes the field; the fields it held move up to its parent.
        /// </summary>
        public void DeleteField(Field field)
        {
            mFields.Remove(field);
            foreach (Field child in mFields.Where(f => f.ParentId == field.Id))
            {
                child.ParentId = field.ParentId;
            }
        }

        /// <summary>
        /// The fields of the given name that are of the given kind.
        /// </summary>
        public List<Field> GetFieldsByName(string name, Type fieldType)
        {
            return mFields.Where(f => f.Name == name && fieldType.IsInstanceOfType(f)).ToList();
        }

        /// <summary>
        /// Adds the fields of the map kept beside the document file (same name, extension .xml)
        /// under the given parent field, with new Ids, and returns them. <see cref="OldFields"/>
        /// then holds them as they were in that map, so that the document's bookmarks can be
        /// renamed to match.
        /// </summary>
        public List<Field> InsertDocumentMap(int parentId, string documentFileName)
        {
            string mapFileName = Path.ChangeExtension(documentFileName, ".xml");
            DocumentMap inserted = File.Exists(mapFileName) ? Deserialize(File.ReadAllText(mapFileName)) : new DocumentMap();

            mOldFields = inserted.Fields.Select(f => f.Clone()).ToList();
            Dictionary<int, int> newIds = new Dictionary<int, int>();
            List<Field> newFields = new List<Field>();
            foreach (Field field in inserted.Fields)
            {
                newIds[field.Id] = NextId() + newFields.Count;
                newFields.Add(field);
            }
            foreach (Field field in newFields)
            {
                field.ParentId = newIds.ContainsKey(field.ParentId) ? newIds[field.ParentId] : parentId;
                field.Id = newIds[field.Id];
            }
            mFields.AddRange(newFields);
            return newFields;
        }

        /// <summary>
        /// The map as XML.
        /// </summary>
        public string Serialize()
        {
            using (StringWriter writer = new StringWriter())
            {
                msSerializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// The map the XML holds; an empty map for no XML.
        /// </summary>
        public static DocumentMap Deserialize(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return new DocumentMap();
            }
            using (StringReader reader = new StringReader(xml))
            {
                return (DocumentMap)msSerializer.Deserialize(reader);
            }
        }

        private int NextId()
        {
            return mFields.Count == 0 ? 1 : mFields.Max(f => f.Id) + 1;
        }
    }
}
