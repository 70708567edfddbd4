namespace Song.Model
{
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Xml;
	/// <summary>
	/// Tag shown on the sheet at some location
	/// </summary>
	[ComVisible(true)]
	public abstract class SheetTag
	{
		public enum eType
		{
			eFormat,
		}
		private string name;
		public string Name { get { return this.name; } }

		/// <summary>
		/// Draw the point at the coordinates.
		/// Only text is given so the drawn symbol should not depend on it.
		/// </summary>
		/// <param name="g">The graphic context</param>
		/// <param name="text">The text where the point is applied</param>
		public abstract void Draw(Graphics g, string text);

		public SheetTag(string name)
		{
			this.name = name;
		}
		
		/// <summary>
		/// Rename the existing tag.
		/// </summary>
		/// <param name="name">New value of the name, must be one of the list "F","P",..</param>
		public void Rename(string name)
		{
			this.name = name;
		}

		public abstract eType Type();

		public abstract SheetTag Clone();
		
		public virtual void Save(XmlDocument xmlDocument, XmlNode root)
		{
			#region Tag creation
			// Name becomes the element name, so it must be a valid XML name or CreateElement
			// throws.
			XmlElement tag = xmlDocument.CreateElement(this.name);
			XmlNode nodeTag = root.AppendChild(tag);
			XmlAttribute attrType = xmlDocument.CreateAttribute("type");
			// The type attribute stores the enum member name, for example "eFormat".
			attrType.Value = this.Type().ToString();
			nodeTag.Attributes.Append(attrType);
			#endregion
		}

		/// <summary>
		/// The base tag reads nothing back.
		/// </summary>
		public virtual void Load(XmlDocument xmlDocument, XmlNode root)
		{
		}
		
		public virtual bool isEqual(SheetTag sheetTag)
		{
			// Only names are compared, so tags of different types or data with the same name count
			// as equal. sheetTag must not be null.
			return this.Name == sheetTag.Name;
		}
	}
}
