/*
 * Drives the player's bow. Holding the left mouse button draws it, narrowing the camera's field of
 * view, lowering mouse-look sensitivity and drawing a predicted flight path. Releasing fires an
 * arrow whose speed grows with draw time, up to a cap. Firing clears m_hasArrow, so the next shot
 * waits until CollectArrow restores it. The object must be a child of the player rig, whose pose
 * is reset when it falls to height zero.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class Bow : MonoBehaviour {

	public GameObject m_arrowPrefab;
	public float m_pullTime = 2.0f;
	public float m_arrowVelocity = 50.0f;
	public Texture m_arrowIcon;
	public Texture m_arrowIconCrossedOut;
	
	private Camera m_camera;
	private LineRenderer m_lineRenderer;
	private Arrow m_firedArrow;
	private float m_pullBegin;
	private bool m_pulled;
	public int m_lineRendererNodes = 10;
	public float m_lineRendererNodeTime = 0.1f;
	public float m_fovBoost = 0.25f;
	public float m_timeToFov = 1.5f;
	public float m_mouseSensetivityBoost = 0.5f;
	public bool m_hasArrow = true;
	private float m_fireTime;
	/// <summary>
	/// For this many seconds after firing, touching an arrow does not collect it, so the new arrow
	/// is not picked up as it leaves.
	/// </summary>
	private float m_timeToCollect = 0.50f;

	private Vector3 m_startPosition;
	private Quaternion m_startRotation;

	private bool m_jump;

	private CharacterController m_controller;
	private MouseLook m_mouseLookX;
	private MouseLook m_mouseLookY;

	private float m_fovTime;
	private float m_cameraFov;

	private Vector2 m_mouseSensetivity;
 
	private void Awake() {
		// The camera, controller and horizontal mouse look are all found through the parent, and
		// the vertical mouse look is found on the camera.
		m_camera = transform.parent.GetComponentInChildren<Camera>();
		m_lineRenderer = GetComponent<LineRenderer>();
		m_controller = transform.parent.GetComponentInChildren<CharacterController>();
		m_mouseLookX = transform.parent.GetComponent<MouseLook>();
		m_mouseLookY = m_camera.GetComponent<MouseLook>();
		m_cameraFov = m_camera.fieldOfView;
		// The original sensitivities are stored so Update can scale them down while drawing and
		// restore them afterwards.
		m_mouseSensetivity = new Vector2(m_mouseLookX.sensitivityX, m_mouseLookY.sensitivityY);
		m_fovTime = 0;
	}

	private void Start () {
		m_lineRenderer.SetVertexCount(m_lineRendererNodes);
		m_lineRenderer.enabled = false;
		m_lineRenderer.useWorldSpace = false;
		m_firedArrow = null;

		m_startPosition = transform.parent.position;
		m_startRotation = transform.parent.rotation;

		m_jump = false;
	}

	private float GetPullPercentage() {
		// Returns the fraction of a full draw, capped at 1. With m_pullTime 2, holding for 1
		// second gives 0.5.
		return Mathf.Min(1.0f, (Time.time - m_pullBegin) / m_pullTime);
	}

	private void Update() {
		bool jump = Input.GetButton("Jump");
		// The jump sound plays only on the frame the button goes down, tracked through m_jump, and
		// only when the controller is grounded.
		if(jump && !m_jump && m_controller.isGrounded)
		{
			Sounds.Play(Sounds.Sound.Jump);
		}
		m_jump = jump;

		// Falling to height 0 or below counts as death and skips the rest of this frame's input.
		if(transform.parent.position.y <= 0)
		{
			Kill();
			return;
		}

		// A release fires only if a draw began while an arrow was held. Firing clears m_hasArrow,
		// so the press check below cannot start a new draw.
		if(m_hasArrow && m_pulled && Input.GetMouseButtonUp(0))
		{
			FireArrow();
			m_pulled = false;
		}

		if(m_hasArrow && Input.GetMouseButtonDown(0))
		{
			Sounds.Play(Sounds.Sound.Draw);
			m_pullBegin = Time.time;
			m_pulled = true;
		}

		if(m_pulled)
		{
			// Zoom time grows with real time up to m_timeToFov while drawing. Once released, it
			// shrinks four times faster.
			m_fovTime = Mathf.Min(m_fovTime + Time.deltaTime, m_timeToFov);

			Vector3 cameraForward = m_camera.transform.rotation * Vector3.forward;
			float pullPercentage = GetPullPercentage();
			float fakeVelocity = pullPercentage * m_arrowVelocity;
			// Splits the launch speed into vertical and horizontal parts. Because the line
			// renderer uses local space, the horizontal part is laid along this object's forward
			// axis.
			float yVelocity = cameraForward.y * fakeVelocity;
			cameraForward.y = 0;
			float xyVelocity = cameraForward.magnitude * fakeVelocity;

			for(int ii = 0; ii < m_lineRendererNodes; ++ii)
			{
				// Each node is the projectile position after ii * m_lineRendererNodeTime seconds,
				// using p = v t + g t²/2. With 10 nodes at 0.1 s, the path covers 0.9 s.
				float time = ii * m_lineRendererNodeTime;
				Vector3 node = xyVelocity * Vector3.forward * time;
				node.y = yVelocity * time;
				node += Physics.gravity * time * time / 2.0f;
				m_lineRenderer.SetPosition(ii, node);
			}

			// With a boost of 0.5, sensitivity drops to half its stored value while drawing.
			m_mouseLookX.sensitivityX = m_mouseSensetivity.x * (1 - m_mouseSensetivityBoost);
			m_mouseLookY.sensitivityY = m_mouseSensetivity.y * (1 - m_mouseSensetivityBoost);
		}
		else
		{
			m_fovTime = Mathf.Max(m_fovTime - Time.deltaTime * 4.0f, 0);
			m_mouseLookX.sensitivityX = m_mouseSensetivity.x;
			m_mouseLookY.sensitivityY = m_mouseSensetivity.y;
		}
		
		// The field of view shrinks linearly with m_fovTime. At full zoom with a boost of 0.25, a
		// 60-degree view becomes 45.
		m_camera.fieldOfView = m_cameraFov * (1 - m_fovBoost * (m_fovTime / m_timeToFov));

		m_lineRenderer.enabled = m_pulled;
	}

	public void Kill() {
		// Respawns by moving the parent back to the pose captured in Start.
		Sounds.Play(Sounds.Sound.Die);
		transform.parent.position = m_startPosition;
		transform.parent.rotation = m_startRotation;
	}

	private void FireArrow() {
		Sounds.Play(Sounds.Sound.Shoot);
		m_hasArrow = false;
		GameObject instance = (GameObject)Instantiate(m_arrowPrefab, transform.position, m_camera.transform.rotation);
		instance.GetComponent<Arrow>().m_velocity = GetPullPercentage() * m_arrowVelocity;
		m_firedArrow = instance.GetComponent<Arrow>();
		m_fireTime = Time.time;
	}

	private void OnGUI() {
		// Puts the arrow icon at the top-right corner, crossed out while the arrow is away.
		Rect rect = new Rect(Screen.width - m_arrowIcon.width, 0, m_arrowIcon.width, m_arrowIcon.height);
		GUI.DrawTexture(rect, m_hasArrow ? m_arrowIcon : m_arrowIconCrossedOut);

		if(m_pulled)
		{
			float time = Mathf.Min(1.0f, (Time.time - m_pullBegin) / m_pullTime);
			GUI.Label(new Rect(0, 100, 100, 100), string.Format("{0}", time));
		}
	}

	private void OnTriggerEnter(Collider other) {
		// OnTriggerStay repeats this check, so an arrow that is already overlapping is collected
		// as soon as the delay ends.
		if(Time.time - m_fireTime < m_timeToCollect)
		{
			return;
		}

		if(other.GetComponent<Arrow>() != null)
		{
			CollectArrow();
		}
	}

	private void OnTriggerStay(Collider other) {
		if(Time.time - m_fireTime < m_timeToCollect)
		{
			return;
		}

		if(other.GetComponent<Arrow>() != null)
		{
			CollectArrow();
		}
	}

	/// <summary>
	/// Returns the arrow to the bow, playing the collect sound only if it was missing. It returns
	/// true only when a fired arrow still existed and was destroyed.
	/// </summary>
	public bool CollectArrow() {
		
		if(!m_hasArrow)
		{
			Sounds.Play(Sounds.Sound.Collect);
		}

		m_hasArrow = true;
		if(m_firedArrow != null)
		{
			Destroy(m_firedArrow.gameObject);
			return true;
		}
		return false;
	}
}
