/*
 * A FloatingButton subtype with no behaviour of its own.
 */
using UnityEngine;

public class ReplayButton : FloatingButton
{
}
