/*
 * Declares an empty MonoBehaviour that Unity can attach to a GameObject.
 */
using UnityEngine;
namespace Timberborn.EditorStarter;

public class UnityEditorStarter : MonoBehaviour
{
}
