/*
 * Attributes that mark properties for the configurator's serializer. Each carries a section type,
 * which is null when the parameterless constructor is used, and the subclasses select index lookup
 * or one of two encrypted forms, all sharing the base SectionType storage.
 */
using System;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
	/// <summary>
	/// Flags a public writable property so that the configurator can serialize 
	/// and deserialize it. Can be used to force serialization of a property when
	/// its value is null (empty).
	/// </summary>
	public class SerializeProperty:Attribute
	{
		Type sectionType;

		/// <summary>
		/// Chains to the typed constructor with null, so SectionType stays null when no section is
		/// given.
		/// </summary>
		public SerializeProperty()
			: this(null)
		{ }

		public SerializeProperty( Type sectionType)
		{
			this.SectionType= sectionType;
		}

		public Type SectionType
		{
			get { return this.sectionType; }
			set { this.sectionType = value; }
		}
	}

	/// <summary>
	/// Serializer will serialize the property's value as an integer value used to lookup the property
	/// value from the given section.
	/// </summary>
	public class SerializeIndexProperty:SerializeProperty
	{
		/// <summary>
		/// The section type names the section in which the stored integer index is looked up.
		/// </summary>
		public SerializeIndexProperty(Type sectionType)
			: base(sectionType)
		{}
	}


	/// <summary>
	/// This is the first level encrypted property serialization attribute.
	/// </summary>
	public class SerializeCryptedProperty:SerializeProperty
	{
		public SerializeCryptedProperty(Type sectionType)
			: base(sectionType)
		{ }
	}

    public class SerializeCryptedProperty2 : SerializeProperty
    {
        public SerializeCryptedProperty2(Type sectionType)
            : base(sectionType)
        { }
    }
}
