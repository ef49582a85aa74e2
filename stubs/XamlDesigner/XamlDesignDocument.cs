// Stand-in for the maker's library XamlDesigner: the design model that CardDesignProject holds.
using System.Collections.Generic;
using System.Linq;

namespace XamlDesigner
{
	public class XamlDesignDocument
	{
		private readonly List<XamlDesignLayer> layers = new List<XamlDesignLayer>();

		public IEnumerable<XamlDesignLayer> Layers
		{
			get { return layers; }
		}

		public void AddLayer(XamlDesignLayer layer)
		{
			layers.Add(layer);
		}

		public XamlDesignLayer GetLayer(string name)
		{
			return layers.FirstOrDefault(layer => layer.Name == name);
		}
	}

	public class XamlDesignLayer
	{
		public const string Design = "Design";

		private readonly List<XamlDesignElement> elements = new List<XamlDesignElement>();

		public string Name { get; set; }
		public bool IsMono { get; set; }

		public IEnumerable<XamlDesignElement> Elements
		{
			get { return elements; }
		}

		public void AddElement(XamlDesignElement element)
		{
			elements.Add(element);
		}
	}
}
