using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;


namespace WhizzEdit.Data.Types
{
    /// <summary>
    /// Custom <see cref="TypeDescriptionProvider"/> implementation for closed generic types of
    /// open generic types.
    /// </summary>
    internal class GenericsTypeDescriptionProvider : TypeDescriptionProvider  // Provides the ability to get converted type information in Memory.
    {
        /// <summary>
        /// The open generic type from which the closed generic types are created that
        /// values are converted to. Closed types are made from it using the generic
        /// arguments of the described type.
        /// </summary>
        private Type object_generic_type_definition;


        /// <summary>
        /// A <see cref="Dictionary&lt;CacheKey,GenericsTypeDescriptor&gt;"/> to quickly
        /// find a descriptor for an already processed type.
        /// </summary>
        private Dictionary<CacheKey,GenericsTypeDescriptor> cached_type_descriptors = new Dictionary<CacheKey,GenericsTypeDescriptor>();


        /// <summary>
        /// Initializes a new <see cref="GenericsTypeDescriptionProvider">type description
        /// provider</see>. Its parent, the provider of object, describes each type by reflection,
        /// so the fallback converter is the type's own.
        /// </summary>
        public GenericsTypeDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
            // Empty
        }

        /// <summary>
        /// Initializes a new <see cref="GenericsTypeDescriptionProvider">type 
        /// description provider</see>, which will be used for the specified
        /// <paramref name="object_generic_type_definition">open generic type</paramref>, with the
        /// same parent as above.
        /// </summary>
        public GenericsTypeDescriptionProvider(Type object_generic_type_definition) : base(TypeDescriptor.GetProvider(typeof(object)))
        {
            // A null or non-generic-definition argument leaves the field null, so every described
            // type then gets a converter that creates the described type itself.
            if(object_generic_type_definition != null && object_generic_type_definition.IsGenericTypeDefinition)
                this.object_generic_type_definition = object_generic_type_definition;
        }


        /// <summary>
        /// Gets the open generic type for the owning <see cref="GenericsTypeDescriptionProvider">
        /// type description provider</see>.
        /// </summary>
        public Type ObjectGenericTypeDefinition
        {
            get { return this.object_generic_type_definition; }
        }


        /// <summary>
        /// Gets the <see cref="Dictionary&lt;CacheKey,GenericsTypeDescriptor&gt;"/> containing
        /// a recorder of all processed <see cref="GenericsTypeDescriptor">type descriptors</see>
        /// for this <see cref="GenericsTypeDescriptionProvider">type description provider</see>.
        /// </summary>
        protected Dictionary<CacheKey,GenericsTypeDescriptor> CachedTypeDescriptors
        {
            get { return this.cached_type_descriptors; }
        }


        /// <summary>
        /// Gets the <see cref="GenericsTypeDescriptor"/> that will be used for the specified
        /// <paramref name="object_type">object type</paramref>.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor (Type object_type, object instance)
        {
            // CacheKey holds only the Type, so its default struct equality makes two keys for the
            // same Type equal and one descriptor is reused per described type.
            CacheKey cache_key = new CacheKey(object_type);

            // The dictionary is not locked, so concurrent lookups for a new type can both build a
            // descriptor; the last one stored wins.
            if (!this.CachedTypeDescriptors.ContainsKey(cache_key)) {

                Type create_type;
                // Only generic described types are rebuilt from the open definition; for example
                // List<int> with an open definition of Foo<> yields Foo<int>, while a non-generic
                // type is created as itself.
                if (this.ObjectGenericTypeDefinition != null && object_type.IsGenericType)
                    create_type = this.ObjectGenericTypeDefinition.MakeGenericType(object_type.GetGenericArguments());
                else
                    create_type = object_type;

                // The parent descriptor is taken with a null instance, so the cached descriptor
                // and its converter never depend on which object was passed in.
                this.CachedTypeDescriptors[cache_key] = new GenericsTypeDescriptor(base.GetTypeDescriptor(object_type, null), object_type, create_type);
            }

            return this.CachedTypeDescriptors[cache_key];
        }


        /// <summary>
        /// Structure representing a unique identifier for a type.
        /// </summary>
        protected struct CacheKey
        {
            /// <summary>
            /// The <see cref="Type"/> that the owning <see cref="CacheKey"/> represents.
            /// </summary>
            private Type object_type;


            /// <summary>
            /// Initializes a new  <see cref="CacheKey"/> structure.
            /// </summary>
            internal CacheKey (Type object_type)
            {
                this.object_type = object_type;
            }
        }


        /// <summary>
        /// A Custom <see cref="TypeDescriptor"/> to provide a <see cref="GenericTypeConverter"/>
        /// for the respective type.
        /// </summary>
        protected class GenericsTypeDescriptor : CustomTypeDescriptor
        {
            /// <summary>
            /// The <see cref="TypeConverter"/> to use if the <see cref="Type"/> is convertable.
            /// </summary>
            private GenericTypeConverter type_converter;


            /// <summary>
            /// Initializes a new <see cref="GenericsTypeDescriptor"/>.
            /// </summary>
            public GenericsTypeDescriptor (ICustomTypeDescriptor parent, Type object_type, Type create_type) : base(parent)
            {
                // The parent's converter is the fallback for values that no constructor accepts.
                type_converter = new GenericTypeConverter(parent, object_type, create_type);
            }


            /// <summary>
            /// Gets the <see cref="TypeConverter"/> for the respective type.
            /// </summary>
            public override TypeConverter GetConverter()
            {
                return this.type_converter;
            }

        }


        /// <summary>
        /// A Custom <see cref="TypeConverter"/> to allow type conversions in Memory
        /// </summary>
        protected class GenericTypeConverter : TypeConverter
        {
            /// <summary>
            /// The parent descriptor, whose <see cref="TypeConverter"/> is used if not convertable.
            /// It is asked on use: its converter is looked up through this provider.
            /// </summary>
            private ICustomTypeDescriptor parent;

            /// <summary>
            /// The (reflection) <see cref="Type"/> the GenericTypeConverter represents
            /// </summary>
            private Type object_type;

            /// <summary>
            /// The (reflection) <see cref="Type"/> the GenericTypeConverter can create
            /// </summary>
            private Type create_type;


            /// <summary>
            /// Initializes a new <see cref="GenericTypeConverter"/>.
            /// </summary>
            public GenericTypeConverter (ICustomTypeDescriptor parent, Type object_type, Type create_type)
            {
                this.parent = parent;

                this.object_type = object_type;
                this.create_type = create_type;
            }


            /// <summary>
            /// Gets if the <see cref="GenericTypeConverter"/> can convert from the specified
            /// <paramref name="sourceType">source type</paramref>.
            /// </summary>
            public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
            {
                // Constructor conversion is offered only when the created type can stand in for
                // the described type; otherwise the parent converter decides.
                if (this.object_type.IsAssignableFrom(this.create_type) && this.GetConvertConstructor(sourceType) != null)
                    return true;

                return this.parent.GetConverter().CanConvertFrom(context, sourceType);
            }


            /// <summary>
            /// Converts the specified <paramref name="value"/> to the respective
            /// conversion type. This will be an instance of the created type built through
            /// its constructor taking the value's type if there is one, or the associated
            /// parent <see cref="TypeConverter"/>.ConvertFrom() return value otherwise.
            /// </summary>
            public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // A null value throws here, before the parent converter is consulted.
                ConstructorInfo con = this.GetConvertConstructor(value.GetType());

                if (this.object_type.IsAssignableFrom(this.create_type) && con != null)
                    return con.Invoke(new Object[] { value });

                return this.parent.GetConverter().ConvertFrom(context, culture, value);
            }


            /// <summary>
            /// Gets the <see cref="ConstructorInfo"/> for the specified
            /// <paramref name="source_type">source type</paramref> when converting to the
            /// owning <see cref="GenericTypeConverter">type converter</see>'s 
            /// <see cref="System.Type"/>.
            /// </summary>
            protected ConstructorInfo GetConvertConstructor (Type source_type)
            {
                try {
                    // Exceptions from the lookup, such as a null source type, are turned into null
                    // so callers fall back to the parent converter.
                    return this.create_type.GetConstructor(new Type[] { source_type });
                }
                catch { return null; }
            }

        }
    }
}
