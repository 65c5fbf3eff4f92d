using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The artwork of each IMAGE_TYPE, loaded once by its enum name from Resources/Images.
/// </summary>
public static class Images
{
	static Dictionary<IMAGE_TYPE, Texture2D> textures = new Dictionary<IMAGE_TYPE, Texture2D>();

	public static Texture2D getTexture(IMAGE_TYPE image)
	{
		Texture2D texture;
		if (!textures.TryGetValue(image, out texture) || texture == null)
		{
			texture = Resources.Load<Texture2D>("Images/" + image);
			textures[image] = texture;
		}
		return texture;
	}
}
