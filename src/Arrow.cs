/*
 * Launches an arrow along its facing and keeps it pointed along its velocity each physics step.
 * When it hits a default-layer object, it freezes and follows that object's movement. Objects on
 * the balloon layer that it touches are destroyed instead.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Arrow : MonoBehaviour {
	
	private Rigidbody m_rigidbody;
	
	public float m_velocity = 10.0f;

	private bool m_stuck = false;

	private Vector3 m_previousPosition;

	/// <summary>
	/// Seconds after launch during which default-layer hits do not make the arrow stick.
	/// </summary>
	private float m_noStick = 0.05f;

	private float m_startTime;

	private GameObject m_fakeParent;
	private Vector3 m_fakeParentOffset;
	private Quaternion m_fakeParentRotationOffset;

	private void Start () {
		m_rigidbody = GetComponent<Rigidbody>();

		m_rigidbody.velocity = transform.rotation * Vector3.forward * m_velocity;
		m_previousPosition = transform.position;
		m_fakeParent = null;
		m_startTime = Time.time;
	}
	
	private void FixedUpdate() {
		if(!m_stuck)
		{
			transform.rotation = Quaternion.LookRotation(m_rigidbody.velocity);
		}
		else
		{
			if(m_fakeParent != null)
			{
				transform.rotation = m_fakeParent.transform.rotation * m_fakeParentRotationOffset;
				transform.position = m_fakeParent.transform.position + m_fakeParent.transform.rotation * m_fakeParentOffset;
			}
		}
		
		m_previousPosition = transform.position;
	}

	private void OnTriggerEnter(Collider other) {

		if(m_stuck)
		{
			return;
		}
		
		if(other.gameObject.layer == 0)
		{
			if(Time.time - m_startTime > m_noStick)
			{
				m_rigidbody.isKinematic = true;
				// Steps back to the position from the last physics step, so the arrow rests where
				// it was before entering the collider.
				transform.position = m_previousPosition;
				m_stuck = true;
				m_fakeParent = other.gameObject;
				// Stores the offset and rotation in the target's local frame. FixedUpdate uses
				// them to follow the target as it moves or turns, without real parenting.
				m_fakeParentOffset = Quaternion.Inverse(other.transform.rotation) * (transform.position - other.transform.position);
				m_fakeParentRotationOffset = Quaternion.Inverse(other.transform.rotation) * transform.rotation;

				Sounds.Play(Sounds.Sound.ArrowThud);
			}
		}
		else if(other.gameObject.layer == LayerMask.NameToLayer("Baloons"))
		{
			Destroy(other.gameObject);
		}
	}
}
