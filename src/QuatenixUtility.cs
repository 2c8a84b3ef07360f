using UnityEngine;

public static class QuatenixUtility
{
	/// <summary>
	/// Shrinks the label evenly so that its estimated width fits maxWidth; a label that fits gets
	/// scale one.
	/// </summary>
	public static void ScaleTextMeshForWidth( tk2dTextMesh mesh, float maxWidth )
	{
		float width = mesh.GetEstimatedMeshBoundsForString( mesh.text ).size.x;
		if ( width > maxWidth )
		{
			mesh.scale = new Vector3( maxWidth / width, maxWidth / width, 1.0f );
		}
		else
		{
			mesh.scale = Vector3.one;
		}
	}
}
