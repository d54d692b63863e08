// The qualifiers MetaIo., MetaIO. and core. name the meta types of namespace game.
global using MetaIo = game;
global using MetaIO = game;
global using core = game;

// Namespaces that the files import and take nothing from.
namespace msgpack { }
namespace MsgPack { }
namespace MsgPack.Serialization { }
namespace ptg_msg { }
namespace MetaConfig { }
namespace MetaLib { }
namespace MetaEncoding { }
namespace cry { }
namespace meta { }
namespace MetaUtil { }
namespace MetaEmbedded { }
namespace game.proto { }
namespace game.scripts { }
