/*
 * A tree node holding display names, icons, an article id and a group flag, with nested nodes in
 * Children forming the hierarchy.
 */
using System.Collections.Generic;

namespace TelviLix
{
    internal class PropertyNodeItem
    {
        private string icon;

        public string Icon
        {
            set { icon = value; }
            get { return icon; }
        }

        private string editIcon;

        public string EditIcon
        {
            set { editIcon = value; }
            get { return editIcon; }
        }

        private string displayName;
        public string DisplayName
        {
            set { displayName = value; }
            get { return displayName; }
        }

        private string name;
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        /// <summary>
        /// Independent of Children: a node can hold children whatever this flag says.
        /// </summary>
        private bool isGroup;
        public bool IsGroup
        {
            set { isGroup = value; }
            get { return isGroup; }
        }

        private int articleId;
        public int ArticleId
        {
            set { articleId = value; }
            get { return articleId; }
        }

        /// <summary>
        /// The setter can replace the list, even with null, so code walking the tree cannot rely on
        /// it being present.
        /// </summary>
        private List<PropertyNodeItem> children;
        public List<PropertyNodeItem> Children
        {
            set { children = value; }
            get { return children; }
        } 

        public PropertyNodeItem()
        {
            // Starting with an empty list lets callers add children or iterate a leaf without a
            // null check.
            Children = new List<PropertyNodeItem>();
        }

    }
}
