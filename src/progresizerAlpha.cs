using System;
using System.IO;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class progresizerAlpha : MonoBehaviour
{
	public Texture2D tex;

	public bool go;

	public Texture2D res;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (go)
		{
			go = false;
			res = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false, false);
			Color[] pixels = tex.GetPixels();
			// Alpha falls by step per column from 255; for a width of 64, step is 4. Integer
			// division makes step 0 for widths over 256, leaving alpha near full.
			int step = 256 / tex.width;
			int alpha = 255;
			int x = 0;
			checked
			{
				while (x < tex.width)
				{
					int y = 0;
					while (y < tex.height)
					{
						// Each pixel gets jitter of plus or minus 1.5 steps, clamped to 0..255.
						float value = UnityEngine.Random.Range(Mathf.Clamp(alpha - 1.5f * step, 0f, 255f), Mathf.Clamp(alpha + 1.5f * step, 0f, 255f));
						pixels[x + y * tex.width].a = value / 255f;
						y++;
					}
					alpha -= step;
					x++;
				}
				res.SetPixels(pixels);
				res.Apply();
				byte[] bytes = res.EncodeToPNG();
				// Overwrites res.png under the project's Assets folder on every run.
				FileStream file = File.Open(Application.dataPath + "/" + "res.png", FileMode.Create);
				BinaryWriter binary = new BinaryWriter(file);
				binary.Write(bytes);
				file.Close();
			}
		}
	}

	public virtual void Main()
	{
	}
}
