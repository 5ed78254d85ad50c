/*
 * Serializable holder for the translation list, stored as a plain array and exposed as a
 * collection wrapper.
 */
using System;

namespace WhizzEdit.Data
{
    [Serializable]
    public class RootTranslates
    {
        public Translate[] translates = null;
        public Collections.ITranslatesCollection Translates
        {
            get
            {
                // A new wrapper around the stored array is built on every read.
                return new WhizzEdit.Data.Collections.TranslatesCollection(translates);
            }
            set
            {
                // Assigning a null collection throws, because ToArray is called on it.
                translates = value.ToArray();
            }
        }
    }
}
