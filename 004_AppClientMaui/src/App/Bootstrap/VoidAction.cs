/*
 * Delegate types for a parameterless action, three-object and two-object actions, and an
 * object-to-object function.
 */
namespace App.Bootstrap
{
	internal delegate void VoidAction();

	internal delegate void TripleAction(object obj0, object obj1, object obj2);

	internal delegate object ObjectFunc(object obj0);

	internal delegate void BinaryAction(object obj0, object obj1);
}
