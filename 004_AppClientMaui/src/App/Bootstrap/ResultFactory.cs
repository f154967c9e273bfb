/*
 * Delegate types for a parameterless object factory, a two-object action, and mappers from a
 * string or an object to an object.
 */
namespace App.Bootstrap
{
	internal delegate object ResultFactory();

	internal delegate void PairAction(object obj0, object obj1);

	internal delegate object StringMapper(string str0);

	internal delegate object ObjectMapper(object obj0);
}
