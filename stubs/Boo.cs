// Stand-in for the Boo runtime: the scripts only import its namespaces, so they are empty.
namespace Boo.Lang
{
}
