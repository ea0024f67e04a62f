/*
 * Root of the construct hierarchy: ID, parent ID, name and type, plus XmlSerializer helpers to
 * turn an object into XML and back. GetType makes subclasses serialize with their own fields.
 * Every new object gets a fresh ID at once.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace AutoMate.Constructs.v8
{
	[Serializable]
	public class ObjectConstruct
	{
		public string ID { get; set; }
		public string ParentID { get; set; }
		public string Name { get; set; }
		public ConstructType Type { get; set; }

		public ObjectConstruct()
		{
			NewID();
			ParentID = string.Empty;
			Name = string.Empty;
		}

		public void NewID()
		{
			// The ID is an upper-case GUID wrapped in braces; calling this again replaces the
			// earlier ID.
			ID = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
		}

		public string SerializeToXml()
		{
			XmlSerializer Serializer = new XmlSerializer(GetType());
			using (StringWriter Writer = new StringWriter())
			{
				Serializer.Serialize(Writer, this);
				return Writer.ToString();
			}
		}

		/// <summary>
		/// Reads the XML as this object's runtime type and returns a new object, leaving the
		/// current instance unchanged.
		/// </summary>
		public object DeserializeFromXml(string Xml)
		{
			XmlSerializer Serializer = new XmlSerializer(GetType());
			using (StringReader Reader = new StringReader(Xml))
			{
				return Serializer.Deserialize(Reader);
			}
		}
	}
}
