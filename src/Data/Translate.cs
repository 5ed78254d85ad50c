/*
 * A serializable translation entry that holds an id, the source text, the translated text, a
 * timestamp and a text state. Only setting Text refreshes the timestamp; changing BaseText leaves
 * it as it is. During deserialization the state is preset to Draft, so streams without that field
 * come back as Draft.
 */
using System;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data
{
    [Serializable]
    public class Translate : ITranslate
    {
        private TextState text_state;

        /// <summary>
        /// Runs before the stored fields are applied, so a text_state value present in the stream
        /// overwrites this Draft default.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        void SetDefaults(System.Runtime.Serialization.StreamingContext sc)
        {
            text_state = TextState.Draft;
        }

        private String id = String.Empty;
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Set once at construction; after that, only the Text and TimeStamp setters change it.
        /// </summary>
        private DateTime ts = DateTime.Now;
        public string BaseText
        {
            get
            {
                return base_text;
            }
            set
            {
                base_text = value;
            }
        }

        private String base_text = String.Empty;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Every assignment stamps the current local time, even when the new text equals
                // the old.
                text = value;
                ts = DateTime.Now;
            }
        }

        private String text = String.Empty;
        /// <summary>
        /// Lets callers restore a stored time without touching the text.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return ts;
            }
            set
            {
                ts = value;
            }
        }

        public TextState TextState
        {
            get
            {
                return text_state;
            }
            set
            {
                text_state = value;
            }
        }

        /// <summary>
        /// No null check on id. text_state stays at the enum's zero value here, whereas
        /// deserialization explicitly sets Draft.
        /// </summary>
        public Translate(string id)
        {
            this.id = id;
        }
    }
}
