using UnityEngine;

public class k_EngancheCamion : MonoBehaviour 
{
	public bool enganchado;
	public bool permitirEnganchar;
	// The truck's body, which the joint holds the trailer to.
	public Rigidbody camion;

	private HingeJoint union;

	// The truck's hitch ("Enganche") inside the trailer's hitch trigger allows hitching.
	public void OnTriggerEnter(Collider other)
	{
		if (other.name == "Enganche")
			permitirEnganchar = true;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.name == "Enganche")
			permitirEnganchar = false;
	}

	public void Enganchar()
	{
		union = gameObject.AddComponent<HingeJoint>();
		union.connectedBody = camion;
		enganchado = true;
	}

	public void Desenganchar()
	{
		Destroy(union);
		enganchado = false;
	}
}
