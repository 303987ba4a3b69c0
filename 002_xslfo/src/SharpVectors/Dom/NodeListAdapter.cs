using System.Xml;

namespace SharpVectors.Dom
{

	public class NodeListAdapter : INodeList
        {
		/// <summary>
		/// The XmlNodeList that is being adapted to the INodeList
		/// </summary>
                private System.Xml.XmlNodeList nodeList;

		/// <summary>
		/// The adapter class sits on on top of a nodeList
		/// </summary>
		/// <param name="nodeList">the nodes</param>

		public NodeListAdapter(XmlNodeList nodeList)
		{
			this.nodeList = nodeList;
		}

		/// <summary>
		/// Provides the indexed node in the NodeList
		/// when presented a valid 0 based index.
		/// </summary>

		public INode this[ulong index]
		{
			// The ulong index is narrowed to int. Each node returned must implement INode, or the
			// cast throws InvalidCastException.
			get { return (INode)(object)nodeList[(int)index]; }
		}

		/// <summary>
		/// Provides the actual number of objects in
		/// the NodeList
		/// </summary>

		public ulong Count
		{
			get { return (ulong)nodeList.Count; }
		}
	}
}
