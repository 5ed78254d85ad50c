/*
 * Tree-view wrapper for a quest-giver node. Every property reads and writes through the wrapped
 * Data cast to INodeQuestGiver. Only Type and TypeEx raise change notifications, and only when the
 * new value differs from the stored one. Grid support is described by one static list of
 * interfaces, whose first entry is the default.
 */
using System;
using System.Reflection;
using WhizzEdit.Data.Enums;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Data.Interface {
    public class TreeNodeQuestGiver : TreeNodeSubTypedQuestItem, INodeQuestGiver, IGridNodeQuestGiver {
        public TreeNodeQuestGiver(Node node)
            : base(node) { }

        public QuestGiverType Type {
            get {
                return (Data as INodeQuestGiver).Type;
            }
            set {
                if ((Data as INodeQuestGiver).Type != value) {
                    (Data as INodeQuestGiver).Type = value;
                    // Type raises the general properties-changed event as well as its own
                    // notification, which TypeEx does not.
                    OnPropertiesChanged();
                    OnPropertyChanged("Type");
                }
                // SyncName is called on every assignment, even when Type did not change.
                SyncName();
            }
        }

        /// <summary>
        /// Character, Marker, Sector, Range and RemoveTime write straight through without raising
        /// any change notification.
        /// </summary>
        public INodeRef<INodeCharacter> Character {
            get {
                return (Data as INodeQuestGiver).Character;
            }
            set {
                (Data as INodeQuestGiver).Character = value;
            }
        }

        public string Marker {
            get {
                return (Data as INodeQuestGiver).Marker;
            }
            set {
                (Data as INodeQuestGiver).Marker = value;
            }
        }

        public string Sector {
            get {
                return (Data as INodeQuestGiver).Sector;
            }
            set {
                (Data as INodeQuestGiver).Sector = value;
            }
        }

        public int Range {
            get {
                return (Data as INodeQuestGiver).Range;
            }
            set {
                (Data as INodeQuestGiver).Range = value;
            }
        }

        public QuestGiverTypeEx TypeEx {
            get {
                return (Data as INodeQuestGiver).TypeEx;
            }
            set {
                if ((Data as INodeQuestGiver).TypeEx != value) {
                    (Data as INodeQuestGiver).TypeEx = value;
                    OnPropertyChanged("TypeEx");
                }
            }
        }

        public QuestGiverRemoveTime RemoveTime {
            get {
                return (Data as INodeQuestGiver).RemoveTime;
            }
            set {
                (Data as INodeQuestGiver).RemoveTime = value;
            }
        }

        public override PropertyInfo[] GetProperties() {
            // Delegates to Misc.GetProperties with the QuestGiverType enum and INodeQuestGiver as
            // type arguments.
            return Misc.GetProperties<QuestGiverType, INodeQuestGiver>(this);
        }

        public Type DefaultGridInterface {
            get {
                // Reads the first entry of grid_interfaces, so that array must stay non-empty.
                return grid_interfaces[0];
            }
        }

        public Type[] SupportedGridInterfaces {
            get {
                // Returns the shared static array itself, so a caller that writes into it changes
                // it for every instance.
                return grid_interfaces;
            }
        }

        static Type[] grid_interfaces = new Type[] { typeof(IGridNodeQuestGiver) };
    }
}
