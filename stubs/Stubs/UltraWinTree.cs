// Stand-in for the tree control (Infragistics.Win.UltraWinTree), which can't be had here: the
// members PMEapControl uses, built on System.Windows.Forms.TreeView. Selecting a node raises
// AfterActivate, expanding one raises AfterExpand; one node is selected at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum SelectType
    {
        Single
    }

    public class NodeEventArgs : EventArgs
    {
        private UltraTreeNode _TreeNode;

        public NodeEventArgs(UltraTreeNode treeNode)
        {
            _TreeNode = treeNode;
        }

        public UltraTreeNode TreeNode
        {
            get { return _TreeNode; }
        }
    }

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public class NodeAppearance
    {
        private TreeNode _Node;

        internal NodeAppearance(TreeNode node)
        {
            _Node = node;
        }

        public Color ForeColor
        {
            get { return _Node.ForeColor; }
            set { _Node.ForeColor = value; }
        }

        public Color BackColor
        {
            get { return _Node.BackColor; }
            set { _Node.BackColor = value; }
        }
    }

    public class NodeOverride
    {
        public SelectType SelectionType = SelectType.Single;
        public NodeAppearance NodeAppearance;

        internal NodeOverride(TreeNode node)
        {
            NodeAppearance = new NodeAppearance(node);
        }
    }

    public class NodeImages
    {
        internal Image Image;

        /// <summary>
        /// Add keeps only the last image it was given. In Infragistics, LeftImages is a collection
        /// that shows several images to the left of the node.
        /// </summary>
        public void Add(Image image)
        {
            Image = image;
        }
    }

    public class TreeNodesCollection : IEnumerable
    {
        private TreeNodeCollection _Nodes;

        internal TreeNodesCollection(TreeNodeCollection nodes)
        {
            _Nodes = nodes;
        }

        public int Count
        {
            get { return _Nodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return (UltraTreeNode)_Nodes[index]; }
        }

        public void Add(UltraTreeNode node)
        {
            _Nodes.Add(node);
            UltraTree tree = node.TreeView as UltraTree;
            if (tree != null)
                tree.ShowImage(node);
        }

        public void Remove(UltraTreeNode node)
        {
            _Nodes.Remove(node);
        }

        public void RemoveAt(int index)
        {
            _Nodes.RemoveAt(index);
        }

        public void Clear()
        {
            _Nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _Nodes.GetEnumerator();
        }
    }

    public class UltraTreeNode : TreeNode
    {
        public readonly NodeOverride Override;
        public readonly NodeImages LeftImages = new NodeImages();
        private TreeNodesCollection _Nodes;

        public UltraTreeNode()
        {
            Override = new NodeOverride(this);
            _Nodes = new TreeNodesCollection(base.Nodes);
        }

        public new TreeNodesCollection Nodes
        {
            get { return _Nodes; }
        }

        public new UltraTreeNode Parent
        {
            get { return base.Parent as UltraTreeNode; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set { if (value && TreeView != null) TreeView.SelectedNode = this; }
        }
    }

    public class UltraTree : TreeView, ISupportInitialize
    {
        /// <summary>
        /// This override wraps no node, so setting its NodeAppearance colours throws
        /// NullReferenceException. In Infragistics, the tree's Override sets the look of all nodes.
        /// </summary>
        public readonly NodeOverride Override = new NodeOverride(null);
        private TreeNodesCollection _Nodes;

        public event AfterNodeChangedEventHandler AfterActivate;
        public new event AfterNodeChangedEventHandler AfterExpand;

        public UltraTree()
        {
            _Nodes = new TreeNodesCollection(base.Nodes);
            base.ImageList = new ImageList();
        }

        public new TreeNodesCollection Nodes
        {
            get { return _Nodes; }
        }

        /// <summary>
        /// The owner's image list; a node shows the image given to its LeftImages.
        /// </summary>
        public new ImageList ImageList { get; set; }

        public List<UltraTreeNode> SelectedNodes
        {
            get
            {
                List<UltraTreeNode> nodes = new List<UltraTreeNode>();
                if (SelectedNode != null)
                    nodes.Add((UltraTreeNode)SelectedNode);
                return nodes;
            }
        }

        internal void ShowImage(UltraTreeNode node)
        {
            if (node.LeftImages.Image == null)
                return;
            base.ImageList.Images.Add(node.LeftImages.Image);
            node.ImageIndex = node.SelectedImageIndex = base.ImageList.Images.Count - 1;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterActivate != null)
                AfterActivate(this, new NodeEventArgs(e.Node as UltraTreeNode));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (AfterExpand != null)
                AfterExpand(this, new NodeEventArgs(e.Node as UltraTreeNode));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
