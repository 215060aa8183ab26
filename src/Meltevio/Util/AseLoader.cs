using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Meltevio.Demo;
using Meltevio.Math3d;
using Meltevio.Space;

namespace Meltevio.Util
{
	/// <summary>
	/// Reads an ASCII scene export (.ase) from the data folder into a scene: each *GEOMOBJECT
	/// becomes a Mesh named by its *NODE_NAME, and each entry of the *MATERIAL_LIST a Material.
	/// Vertices are taken as they stand in the file, so the meshes keep an identity matrix.
	/// </summary>
	public class AseLoader
	{
		public void Load(Scene oScene, string strFile)
		{
			ArrayList oMaterials = new ArrayList();
			Material oMaterial = null;
			Mesh oMesh = null;
			string strName = null;

			foreach (string strLine in File.ReadAllLines(DataStream.GetPath(strFile)))
			{
				string[] strWords = strLine.Split(new char[] { ' ', '\t', ':' }, StringSplitOptions.RemoveEmptyEntries);
				if (strWords.Length == 0) continue;

				switch (strWords[0])
				{
					case "*MATERIAL":
						oMaterial = new Material(oScene);
						oMaterial.Shading = Material.ShadingType.Phong;
						oMaterial.Alpha = 1;
						oMaterials.Add(oMaterial);
						break;
					case "*MATERIAL_NAME":
						oMaterial.Name = Quoted(strLine);
						break;
					case "*MATERIAL_AMBIENT":
						oMaterial.Ambient = ReadColor(strWords);
						break;
					case "*MATERIAL_DIFFUSE":
						oMaterial.Diffuse = ReadColor(strWords);
						break;
					case "*MATERIAL_SPECULAR":
						oMaterial.Specular = ReadColor(strWords);
						break;
					case "*MATERIAL_SHINE":
						oMaterial.Shininess = ReadFloat(strWords[1]) * 128;
						break;
					case "*MATERIAL_TRANSPARENCY":
						oMaterial.Alpha = 1 - ReadFloat(strWords[1]);
						break;
					case "*GEOMOBJECT":
						oMesh = null;
						strName = null;
						break;
					case "*NODE_NAME":
						if (strName == null) strName = Quoted(strLine);
						break;
					case "*MESH_NUMVERTEX":
						oMesh = new Mesh(oScene, int.Parse(strWords[1], CultureInfo.InvariantCulture));
						oMesh.Name = strName;
						break;
					case "*MESH_VERTEX":
						oMesh.Vector[int.Parse(strWords[1], CultureInfo.InvariantCulture)] =
							new Vector(ReadFloat(strWords[2]), ReadFloat(strWords[3]), ReadFloat(strWords[4]));
						break;
					case "*MESH_FACE":
						ReadFace(oMesh, strWords);
						break;
					case "*MATERIAL_REF":
						oMesh.Material = (Material)oMaterials[int.Parse(strWords[1], CultureInfo.InvariantCulture)];
						break;
				}
			}
		}

		/// <summary>
		/// "*MESH_FACE 0: A: 0 B: 2 C: 3 AB: 1 BC: 1 CA: 0 ...": the three corners, and the
		/// edges flagged visible become the mesh's lines.
		/// </summary>
		private static void ReadFace(Mesh oMesh, string[] strWords)
		{
			Hashtable oFields = new Hashtable();
			for (int i = 2; i + 1 < strWords.Length; i += 2)
			{
				if (!oFields.Contains(strWords[i])) oFields[strWords[i]] = strWords[i + 1];
			}
			int a = int.Parse((string)oFields["A"], CultureInfo.InvariantCulture);
			int b = int.Parse((string)oFields["B"], CultureInfo.InvariantCulture);
			int c = int.Parse((string)oFields["C"], CultureInfo.InvariantCulture);
			oMesh.Face.Add(new Face(a, b, c));
			if ("1".Equals(oFields["AB"])) oMesh.Line.Add(new Edge(a, b));
			if ("1".Equals(oFields["BC"])) oMesh.Line.Add(new Edge(b, c));
			if ("1".Equals(oFields["CA"])) oMesh.Line.Add(new Edge(c, a));
		}

		private static string Quoted(string strLine)
		{
			int nStart = strLine.IndexOf('"') + 1;
			return strLine.Substring(nStart, strLine.LastIndexOf('"') - nStart);
		}

		private static float ReadFloat(string strWord)
		{
			return float.Parse(strWord, CultureInfo.InvariantCulture);
		}

		private static Color ReadColor(string[] strWords)
		{
			return new Color(ReadFloat(strWords[1]), ReadFloat(strWords[2]), ReadFloat(strWords[3]));
		}
	}
}
