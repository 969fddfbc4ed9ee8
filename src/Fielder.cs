/*
 * Lets the user drag a fielder marker around the field when editing is enabled. When a drag
 * begins, it sets a radius limit from where the marker starts and how many fielders are already
 * outside the inner circle. Each drag step moves the marker to the pointer and puts it back if it
 * goes past that limit. When the drag ends, the marker is labelled with its closest standard
 * position and the parent Field saves the whole setup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Fielder : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
  RectTransform rectTransform;
  int playerDragLimit;
  public Text desc;
  public Field field;
  bool isEditable;

  void Start() {
    rectTransform = GetComponent<RectTransform>();
    field = GetComponentInParent<Field>();
  }

  public void Initialize(bool isEditable) {
    this.isEditable = isEditable;
  }

  public bool isOutsideTheCircle() {
    // Before Start has cached the transform, the marker counts as inside the circle.
    if (rectTransform == null) {
      return false;
    }
    return Vector2.Distance(this.rectTransform.anchoredPosition, Vector2.zero) > FieldingPosition.INNER_CIRCLE_DISTANCE;
  }

  public void OnBeginDrag(PointerEventData eventData) {
    if (!isEditable) {
      return;
    }
    desc.GetComponent<Animator>().SetTrigger("start_drag");
    // A marker already outside may move anywhere up to the boundary. One inside may leave the
    // circle only while fewer fielders than allowed are outside; with 2 of 2 outside in a
    // powerplay, it is held to the circle.
    if (isOutsideTheCircle()) {
      playerDragLimit = FieldingPosition.BOUNDARY_DISTANCE;
    } else {
      playerDragLimit = field.getNumFieldersOutsideTheCircle() >= field.getNumFieldersAllowedOutsideTheCircle() ? 
        FieldingPosition.INNER_CIRCLE_DISTANCE : FieldingPosition.BOUNDARY_DISTANCE;
    }
  }

  void IDragHandler.OnDrag(PointerEventData eventData) {
    if (!isEditable) {
      return;
    }
    Vector2 prevPosition = rectTransform.anchoredPosition;
    transform.position = eventData.position;
    Vector2 newPosition = rectTransform.anchoredPosition;
    var dist = Vector2.Distance(newPosition, Vector2.zero);
    // Going past the limit undoes this step, so the marker stays at its last allowed spot.
    if (dist > playerDragLimit) {
      rectTransform.anchoredPosition = prevPosition;
    }
  }

  public void OnEndDrag(PointerEventData eventData) {
    if (!isEditable) {
      return;
    }
    FieldingPosition closestPosition = FieldingPosition.getClosestPosition(rectTransform.anchoredPosition, field.isLeftHanded);
    desc.text = closestPosition.name;
    desc.GetComponent<Animator>().SetTrigger("end_drag");
    desc.GetComponent<Animator>().ResetTrigger("start_drag");
    GetComponentInParent<Field>().saveSetup();
  }
}
