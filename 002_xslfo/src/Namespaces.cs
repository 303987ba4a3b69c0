// Namespaces that files import but that hold none of the types they use.
namespace torbera.io { }
namespace torbera.pdf { }
namespace torbera.fot { }
namespace torbera.util { }
namespace torbera.env.extensions.graphics { }
namespace xslfo.fo { }
namespace xslfo.io { }
namespace xslfo.format { }
namespace xslfo.properties.rs { }
namespace xslfo.layoutengine { }
namespace xslfo.layoutengine.context { }
