// Stand-in for Unity 4's 2D physics (Rigidbody2D, colliders, Physics2D, LayerMask): bodies fall and move,
// solid bodies stop on solid colliders that have no Rigidbody2D, and touching colliders get the enter messages. Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1.0f;
		public float gravityScale = 1.0f;
		internal Vector2 m_v2Force;
		internal bool m_bSleeping;

		// The force acts over the physics step that follows.
		public void AddForce(Vector2 force)
		{
			m_v2Force = m_v2Force + force;
			m_bSleeping = false;
		}

		public void Sleep()
		{
			m_bSleeping = true;
		}
	}

	public abstract class Collider2D : Component
	{
		public bool isTrigger;

		internal abstract void GetBounds(out Vector2 a_v2Min, out Vector2 a_v2Max);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1.0f, 1.0f);

		internal override void GetBounds(out Vector2 a_v2Min, out Vector2 a_v2Max)
		{
			// These bounds ignore the transform's rotation, unlike Unity, where a rotated
			// BoxCollider2D turns with its object.
			Vector3 v3Position = transform.position;
			Vector3 v3Scale = transform.localScale;
			Vector2 v2Center = new Vector2(v3Position.x + center.x * v3Scale.x, v3Position.y + center.y * v3Scale.y);
			Vector2 v2Half = new Vector2(Mathf.Abs(size.x * v3Scale.x) / 2.0f, Mathf.Abs(size.y * v3Scale.y) / 2.0f);
			a_v2Min = new Vector2(v2Center.x - v2Half.x, v2Center.y - v2Half.y);
			a_v2Max = new Vector2(v2Center.x + v2Half.x, v2Center.y + v2Half.y);
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0.0f, -9.81f);
		private static HashSet<(Collider2D, Collider2D)> s_setTouching = new HashSet<(Collider2D, Collider2D)>();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach(Collider2D cCollider in GetColliders(layerMask))
			{
				Vector2 v2Min, v2Max;
				cCollider.GetBounds(out v2Min, out v2Max);
				float fX = point.x - Mathf.Max(v2Min.x, Mathf.Min(point.x, v2Max.x));
				float fY = point.y - Mathf.Max(v2Min.y, Mathf.Min(point.y, v2Max.y));
				if(fX * fX + fY * fY <= radius * radius)
					return cCollider;
			}
			return null;
		}

		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
		{
			Vector2 v2Min = new Vector2(Mathf.Min(pointA.x, pointB.x), Mathf.Min(pointA.y, pointB.y));
			Vector2 v2Max = new Vector2(Mathf.Max(pointA.x, pointB.x), Mathf.Max(pointA.y, pointB.y));
			return GetColliders(layerMask).FindAll(c => Overlaps(c, v2Min, v2Max)).ToArray();
		}

		private static List<Collider2D> GetColliders(int a_iLayerMask)
		{
			List<Collider2D> lstColliders = new List<Collider2D>();
			foreach(GameObject goObject in Engine.objects)
			{
				// Only the first Collider2D on each object is found, so a second collider on the
				// same object never overlaps or touches anything, unlike Unity, which counts every
				// collider.
				Collider2D cCollider = goObject.GetComponent<Collider2D>();
				if(cCollider != null && ((1 << goObject.layer) & a_iLayerMask) != 0)
					lstColliders.Add(cCollider);
			}
			return lstColliders;
		}

		private static bool Overlaps(Collider2D a_Collider, Vector2 a_v2Min, Vector2 a_v2Max)
		{
			Vector2 v2Min, v2Max;
			a_Collider.GetBounds(out v2Min, out v2Max);
			return v2Min.x <= a_v2Max.x && a_v2Min.x <= v2Max.x && v2Min.y <= a_v2Max.y && a_v2Min.y <= v2Max.y;
		}

		// One physics step: move the bodies, stop solid ones on the static solid colliders, then send the enter messages.
		internal static void Simulate()
		{
			List<Collider2D> lstColliders = GetColliders(~0);

			foreach(GameObject goObject in new List<GameObject>(Engine.objects))
			{
				Rigidbody2D rbBody = goObject.GetComponent<Rigidbody2D>();
				if(rbBody == null || rbBody.m_bSleeping)
					continue;

				rbBody.velocity = rbBody.velocity + gravity * (rbBody.gravityScale * Time.deltaTime) + rbBody.m_v2Force * (Time.deltaTime / rbBody.mass);
				rbBody.m_v2Force = Vector2.zero;
				goObject.transform.position = new Vector3(goObject.transform.position.x + rbBody.velocity.x * Time.deltaTime, goObject.transform.position.y + rbBody.velocity.y * Time.deltaTime, goObject.transform.position.z);

				Collider2D cBody = goObject.GetComponent<Collider2D>();
				if(cBody != null && !cBody.isTrigger)
				{
					foreach(Collider2D cStatic in lstColliders)
					{
						// Only colliders without a Rigidbody2D push a body out, so two moving
						// bodies pass through each other here, while Unity resolves collisions
						// between them too.
						if(!cStatic.isTrigger && cStatic.GetComponent<Rigidbody2D>() == null)
							PushOut(rbBody, cBody, cStatic);
					}
				}
			}

			HashSet<(Collider2D, Collider2D)> setTouching = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < lstColliders.Count; i++)
			{
				Vector2 v2Min, v2Max;
				lstColliders[i].GetBounds(out v2Min, out v2Max);
				for(int j = i + 1; j < lstColliders.Count; j++)
				{
					// Enter messages go to any overlapping pair, even when neither side has a
					// Rigidbody2D, and no Stay or Exit message is ever sent; Unity needs a
					// Rigidbody2D on one side and also sends Stay and Exit.
					if(lstColliders[i].gameObject != lstColliders[j].gameObject && Overlaps(lstColliders[j], v2Min, v2Max))
					{
						setTouching.Add((lstColliders[i], lstColliders[j]));
						if(!s_setTouching.Contains((lstColliders[i], lstColliders[j])))
						{
							SendEnter(lstColliders[i], lstColliders[j]);
							SendEnter(lstColliders[j], lstColliders[i]);
						}
					}
				}
			}
			s_setTouching = setTouching;
		}

		private static void PushOut(Rigidbody2D a_Body, Collider2D a_BodyCollider, Collider2D a_Static)
		{
			Vector2 v2BodyMin, v2BodyMax, v2StaticMin, v2StaticMax;
			a_BodyCollider.GetBounds(out v2BodyMin, out v2BodyMax);
			a_Static.GetBounds(out v2StaticMin, out v2StaticMax);

			float fUp = v2StaticMax.y - v2BodyMin.y;
			float fDown = v2BodyMax.y - v2StaticMin.y;
			float fRight = v2StaticMax.x - v2BodyMin.x;
			float fLeft = v2BodyMax.x - v2StaticMin.x;
			if(fUp <= 0.0f || fDown <= 0.0f || fRight <= 0.0f || fLeft <= 0.0f)
				return;

			Vector3 v3Position = a_Body.transform.position;
			float fLeast = Mathf.Min(Mathf.Min(fUp, fDown), Mathf.Min(fRight, fLeft));
			if(fLeast == fUp)
			{
				v3Position.y += fUp;
				a_Body.velocity.y = Mathf.Max(a_Body.velocity.y, 0.0f);
			}
			else if(fLeast == fDown)
			{
				v3Position.y -= fDown;
				a_Body.velocity.y = Mathf.Min(a_Body.velocity.y, 0.0f);
			}
			else if(fLeast == fRight)
			{
				v3Position.x += fRight;
				a_Body.velocity.x = Mathf.Max(a_Body.velocity.x, 0.0f);
			}
			else
			{
				v3Position.x -= fLeft;
				a_Body.velocity.x = Mathf.Min(a_Body.velocity.x, 0.0f);
			}
			a_Body.transform.position = v3Position;
		}

		private static void SendEnter(Collider2D a_Receiver, Collider2D a_Other)
		{
			if(Engine.m_lstPendingDestroy.Contains(a_Receiver.gameObject))
				return;

			bool bTrigger = a_Receiver.isTrigger || a_Other.isTrigger;
			foreach(MonoBehaviour mbBehaviour in a_Receiver.gameObject.m_lstComponents.OfType<MonoBehaviour>())
			{
				if(bTrigger)
					mbBehaviour.SendMessage("OnTriggerEnter2D", a_Other);
				else
					mbBehaviour.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a_Other.gameObject });
			}
		}
	}
}
