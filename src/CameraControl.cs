using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public GameObject[] cameras;
	public int m_currCamera;

	/// <summary>
	/// Activates the camera at index alone.
	/// </summary>
	public void SwitchTo(int index)
	{
		for(int i=0;i<cameras.Length;i++)
			cameras[i].SetActive(i==index);
		m_currCamera=index;
	}
}
