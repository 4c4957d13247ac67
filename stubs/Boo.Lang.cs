// Stand-in for the Boo runtime (Boo.Lang). The scripts only name the namespace, so it is empty, and it
// is compiled with the scripts, since an empty namespace exists only in the compilation that declares it.
namespace Boo.Lang { }
