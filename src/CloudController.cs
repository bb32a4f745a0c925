using UnityEngine;

/// <summary>
/// One cloud: like any field item it drifts past with the ground, at the ground's pace, and is
/// removed once it has crossed the screen (clouds come in at z = 200 and leave as far on the
/// other side).
/// </summary>
public class CloudController : FieldItemController {
}
