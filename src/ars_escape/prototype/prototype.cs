// The ENUM_* files import ars_escape.prototype; the prototype records themselves are global-namespace
// classes (DataManager resolves them by their short names), so this namespace holds nothing.
namespace ars_escape.prototype
{
}
