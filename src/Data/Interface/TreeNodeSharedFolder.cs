/*
 * Represents a folder shared between users as files under FileNamePrefix, guarded by a lock file.
 * Lock creates Name + ".lock" holding the current user name and then reloads the folder's data
 * from Name + ".shf". Unlock is allowed only for the lock's owner: it writes the node back to the
 * .shf file, deletes the lock and syncs. LockedBy reads the lock file's text, and the icon key and
 * display name use it to show who holds the folder.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace WhizzEdit.Data.Interface
{

    public class TreeNodeSharedFolder : TreeNodeEx, INodeSharedFolder
    {

        #region Fields (1)

        private string file_name_prefix;

        #endregion Fields

        #region Constructors (1)

        public TreeNodeSharedFolder(Node node)
            : base(node)
        {
        }

        #endregion Constructors

        #region Properties (4)

        internal override string ImageKey
        {
            get
            {
                // A locked folder uses the base image key with ".Locked" appended.
                if (this.LockedBy != null)
                {
                    return base.ImageKey + ".Locked";
                }
                else
                {
                    return base.ImageKey;
                }
            }
        }

        public override string DisplayName
        {
            get
            {
                string lockedBy = this.LockedBy;
                if (lockedBy != null)
                {
                    return base.DisplayName + " [" + lockedBy + "]";
                }
                else
                {
                    return base.DisplayName;
                }
            }
        }

        public string FileNamePrefix
        {
            get { return this.file_name_prefix; }
            set { this.file_name_prefix = value; }
        }

        public string LockedBy
        {
            get
            {
                // Without a prefix there is no lock path to check, so the folder reports no
                // holder.
                if (this.FileNamePrefix == null)
                {
                    return null;
                }
                // Paths are plain concatenation, e.g. prefix "share/" and Name "Items" give
                // "share/Items.lock".
                string lockFileName = this.FileNamePrefix + this.Name + ".lock";
                // If the lock file exists but cannot be read, the holder is reported as "UNKNOWN",
                // so the folder still shows as locked.
                try
                {
                    if (File.Exists(lockFileName))
                    {
                        return File.ReadAllText(lockFileName);
                    }
                }
                catch { return "UNKNOWN"; }
                return null;
            }
        }

        #endregion

        #region Methods (4)

        /// <summary>
        /// Returns true only when this call created the lock file and the reload that follows
        /// succeeded. FileMode.CreateNew fails if another user creates the file after the Exists
        /// check, so that case also ends in the catch; both failure paths reload to pick up the
        /// other user's data.
        /// </summary>
        public bool Lock()
        {
            if (this.FileNamePrefix == null)
            {
                throw new NotSupportedException();
            }
            string lockFileName = this.FileNamePrefix + this.Name + ".lock";
            try
            {
                if (File.Exists(lockFileName))
                {
                    this.Reload();
                    return false;
                }
                using (FileStream fs = File.Open(lockFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write(WhizzEditMain.UserName);
                }
            }
            catch
            {
                this.Reload();
                return false;
            }
            return this.Reload();
        }

        public void Unlock()
        {
            // Only the user named in the lock file may unlock; anyone else gets
            // NotSupportedException.
            if (this.LockedBy == WhizzEditMain.UserName)
            {
                // The data is saved before the lock file is deleted, so no one else can take the
                // lock before the new data is written.
                string fileName = this.FileNamePrefix + this.Name + ".shf";
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, this.AsNode());
                }
                string lockFileName = this.FileNamePrefix + this.Name + ".lock";
                File.Delete(lockFileName);
                this.SyncAll();
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Replaces Data with the node deserialized from the .shf file, using DataBinder to resolve
        /// types. Any exception shows its message in a message box and returns false.
        /// </summary>
        internal bool Reload()
        {
            try
            {
                string fileName = this.FileNamePrefix + this.Name + ".shf";
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new DataBinder();
                    this.Data = bf.Deserialize(fs) as Node;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "WhizzEdit");
                return false;
            }
            return true;
        }

        #endregion

    }

}
