/*
 * A transition receives a completion callback that takes any number of object arguments.
 */
namespace Zenveno 
{

	internal delegate void callback(params object[] args);
	internal delegate void transition(callback complete);
}
