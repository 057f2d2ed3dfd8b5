using UnityEngine;

// The bed's sleep behaviour; DecorationController turns it on.
public class BedController : MonoBehaviour
{
}
