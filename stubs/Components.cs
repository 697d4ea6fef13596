// Stand-in for the engine's components and services (UnityEngine, UnityEngine.UI,
// UnityEngine.EventSystems) that the scripts in src/ call. Bodies hold forces and flags; nothing
// simulates physics, renders or reads a device: the host sets the pointer and delivers contacts.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component { }

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 totalForce;

		public void AddForce (Vector2 force)
		{
			if (!isKinematic)
				totalForce += force;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public class SpringJoint2D : Behaviour
	{
		public Vector2 connectedAnchor;
	}

	public class LineRenderer : Component
	{
		readonly Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) => positions[index] = position;

		public Vector3 GetPosition (int index) => positions[index];
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public class Canvas : Behaviour
	{
		public float referencePixelsPerUnit = 100;
		public float scaleFactor = 1;
	}

	// An orthographic camera over a Screen of width x height pixels.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		float PixelsPerUnit => Screen.height / (2 * orthographicSize);

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3 (offset.x * PixelsPerUnit + Screen.width / 2f, offset.y * PixelsPerUnit + Screen.height / 2f, offset.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + new Vector3 ((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit () => quitting?.Invoke ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class WaitForEndOfFrame { }

	public class SerializeField : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max) { }
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform => transform as RectTransform;

		// There is no art: the preferred width is the rect's.
		public float preferredWidth => rectTransform.rect.width;
	}

	public class Scrollbar : MonoBehaviour
	{
		float scrollValue;

		public float value
		{
			get => scrollValue;
			set => scrollValue = Mathf.Clamp01 (value);
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public Scrollbar horizontalScrollbar;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public GameObject pointerEnter;
		public RaycastResult pointerCurrentRaycast;
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public interface IBeginDragHandler { void OnBeginDrag (PointerEventData eventData); }

	public interface IDragHandler { void OnDrag (PointerEventData eventData); }

	public interface IEndDragHandler { void OnEndDrag (PointerEventData eventData); }

	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }

	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
