// Namespaces that files import without using a type declared in them (ChannelSortUtil: Debugger,
// whose logging class is ETModel.Debugger; AudioManager: Eldeto.ResourceLoader).
namespace Debugger { }
namespace Eldeto.ResourceLoader { }
