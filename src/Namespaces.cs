// Namespaces that files import without using a type declared in them.
namespace ETModel.Serialize { }
namespace CString { }
namespace Debuger { }
namespace Eldeto.UI { }
namespace EldetoGame { }
namespace ETHotfix { }
namespace GameLogic { }
namespace RedDotKit { }
namespace SunyouGame.GamePlay { }
