using UnityEngine;

// The radar; TutorialDetector turns it off and on.
public class Radar : MonoBehaviour
{
}
