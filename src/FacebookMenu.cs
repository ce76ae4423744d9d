/*
 * Adds nothing to DCAnimSimpleObject, so the menu object gets its own type with only the base
 * behaviour.
 */
using UnityEngine;

public class FacebookMenu : DCAnimSimpleObject {

}
