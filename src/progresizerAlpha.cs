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
			// Alpha falls by num per column from 255; for a width of 64, num is 4. Integer
			// division makes num 0 for widths over 256, leaving alpha near full.
			int num = 256 / tex.width;
			int num2 = 255;
			int num3 = 0;
			checked
			{
				while (num3 < tex.width)
				{
					int num4 = 0;
					while (num4 < tex.height)
					{
						// Each pixel gets jitter of plus or minus 1.5 steps, clamped to 0..255.
						float num5 = UnityEngine.Random.Range(Mathf.Clamp((float)num2 - 1.5f * (float)num, 0f, 255f), Mathf.Clamp((float)num2 + 1.5f * (float)num, 0f, 255f));
						pixels[num3 + num4 * tex.width].a = num5 / 255f;
						num4++;
					}
					num2 -= num;
					num3++;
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
