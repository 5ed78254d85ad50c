/*
 * Caches translation entries in a dictionary keyed by ID, and rebuilds it from RootTranslates
 * whenever Data or Translates is assigned. The indexer creates missing entries on demand and
 * updates existing ones in place. The internal lookups return null or TextState.Empty for unknown
 * or null IDs. The fake flag is only stored here.
 */
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Enums;

namespace WhizzEdit.Data.Interface
{
    public class TranslatesMap
    {
        protected System.Collections.Generic.Dictionary<string, Translate> translates_map = new System.Collections.Generic.Dictionary<string, Translate>();
        private RootTranslates translates;
        public bool fake;

        public TranslatesMap(bool _fake)
        {
            this.fake = _fake;
        }

        public RootTranslates Data
        {
            get
            {
                return this.translates;
            }
            set
            {
                this.translates = value;
                // update
                this.SyncAll();
            }
        }

        public ITranslatesCollection Translates
        {
            get
            {
                // Each get wraps the live dictionary, so later changes to the map show through the
                // returned collection.
                return new WhizzEdit.Data.Interface.Collections.TranslatesMapCollection(this.translates_map);
            }
            set
            {
                // Writes through Data, so Data must already be assigned; the map is then rebuilt
                // from the new list.
                this.Data.Translates = value;
                // update
                this.SyncAll();
            }
        }

        public ITranslate this[string id]
        {
            get
            {
                // Reading an unknown ID adds an entry that exists only in the map, and the next
                // SyncAll drops it.
                if (!this.translates_map.ContainsKey(id))
                    this.translates_map[id] = new Translate(id);
                return this.translates_map[id];
            }
            set
            {
                if (!this.translates_map.ContainsKey(id))
                    this.translates_map[id] = new Translate(id);
                // update by reference
                this.translates_map[id].Text = value.Text;
                this.translates_map[id].TimeStamp = value.TimeStamp;
            }
        }

        protected void SyncAll()
        {
            this.translates_map.Clear();
            // update
            foreach (Translate translate in this.Data.Translates)
            {
                // Add, unlike the indexer, throws on a duplicate ID.
                this.translates_map.Add(translate.ID, translate);
            }
        }

        internal void Remove(string id)
        {
            // Removes the entry from the map only; Data.Translates keeps it, so it comes back
            // after the next SyncAll.
            if(id != null && this.translates_map.ContainsKey(id))
                this.translates_map.Remove(id);
        }

        internal string GetText(string id)
        {
            if (id != null && this.translates_map.ContainsKey(id))
                return this.translates_map[id].Text;
            return null;
        }

        internal string GetBaseText(string id)
        {
            if (id != null && this.translates_map.ContainsKey(id))
                return this.translates_map[id].BaseText;
            return null;
        }

        internal TextState GetTextState(string id)
        {
            if (id != null && this.translates_map.ContainsKey(id))
                return this.translates_map[id].TextState;
            return TextState.Empty;
        }
    }
}
