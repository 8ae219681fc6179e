// DalneroClass_WholeData has "using Ideal;" but uses nothing from it; the namespace only has to
// exist. Everything the scripts use stays in the global namespace.
namespace Ideal
{
}
