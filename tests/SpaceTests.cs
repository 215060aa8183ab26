/*
 * Builds small meshes, scenes and files and checks the counts and values the space layer produces
 * from them. Mesh tests go through a mesh's face and line lists, whose shared edge bookkeeping
 * drives Multiply and the ASE loader's line output. The loader and picture tests point the static
 * DataStream.Folder at a throwaway temp folder and restore it in finally, so other tests reading
 * from that folder are unaffected.
 */
using System;
using System.Drawing;
using System.IO;
using Meltevio.Demo;
using Meltevio.Math3d;
using Meltevio.Space;
using Meltevio.Util;
using Xunit;
using Color = Meltevio.Space.Color;

namespace Meltevio.Tests
{
	public class SpaceTests
	{
		[Fact]
		public void FaceListCountsSharedEdgesOnce()
		{
			FaceList oFaces = new Mesh(new Scene(), 4).Face;
			oFaces.Add(new Face(0, 1, 2));
			oFaces.Add(new Face(2, 1, 3));
			// Two triangles sharing edge 1-2 give 3 + 3 - 1 = 5 distinct edges.
			Assert.Equal(5, oFaces.ToEdgeArray().Length);
			Assert.Equal(2, oFaces.ToArray().Length);

			// Replacing a face through the indexer releases its old edges.
			oFaces = new Mesh(new Scene(), 4).Face;
			oFaces.Add(new Face(0, 1, 2));
			oFaces.Add(new Face(2, 1, 3));
			// After this the faces are (0,1,2) and (0,2,3): edges 0-1, 1-2, 2-0, 2-3, 3-0 are
			// still 5, and removing face 0 leaves only 0-2, 2-3, 3-0.
			oFaces[1] = new Face(0, 2, 3);
			Assert.Equal(5, oFaces.ToEdgeArray().Length);
			oFaces.RemoveAt(0);
			Assert.Equal(3, oFaces.ToEdgeArray().Length);
			// A face that repeats a vertex index is rejected with a plain Exception, as
			// Assert.Throws matches the exact type.
			Assert.Throws<Exception>(() => oFaces.Add(new Face(1, 1, 2)));
		}

		[Fact]
		public void LineListMergesDuplicateLines()
		{
			LineList oLines = new Mesh(new Scene(), 3).Line;
			oLines.Add(new Edge(0, 1));
			oLines.Add(new Edge(1, 0));
			oLines.Add(new Edge(1, 2));
			InternalEdge[] oEdges = oLines.ToArray();
			Assert.Equal(2, oEdges.Length);
			// Stored edges have their ends ordered, which is how (0,1) and (1,0) collapse into
			// one.
			Assert.All(oEdges, e => Assert.True(e.A < e.B));
			Assert.Throws<Exception>(() => oLines[5]);
		}

		[Fact]
		public void MultiplyAndRoundMakeASphereOfACube()
		{
			Mesh oMesh = new Cube(new Scene(), 2);
			Assert.Equal(8, oMesh.Vector.Length);
			Assert.Equal(12, oMesh.Face.Count);
			// 12 cube edges plus one diagonal per square side (6) make 18 triangle edges, while
			// the line list keeps only the 12 cube edges.
			Assert.Equal(18, oMesh.Face.ToEdgeArray().Length);
			Assert.Equal(12, oMesh.Line.ToArray().Length);

			oMesh.Multiply();
			// Multiply adds one midpoint vertex per triangle edge and splits each triangle into
			// four, so 12 faces become 48.
			Assert.Equal(8 + 18, oMesh.Vector.Length);
			Assert.Equal(48, oMesh.Face.Count);
			oMesh.Round(5);
			foreach (Vector v in oMesh.Vector)
			{
				Assert.InRange(Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z), 4.999, 5.001);
				Assert.Equal(1, v.W);
			}
			// Every new face uses the new midpoints, none of the old corners' own edges.
			for (int i = 0; i < oMesh.Face.Count; i++)
			{
				Face f = oMesh.Face[i];
				// Indices 0 to 7 are the cube corners, so this checks each face touches at least
				// one midpoint.
				Assert.True(f.A >= 8 || f.B >= 8 || f.C >= 8);
			}
		}

		[Fact]
		public void SceneKeepsDefaultMaterialAndEnabledLights()
		{
			Scene oScene = new Scene();
			Mesh oMesh = new TetraHedron(oScene, 1);
			Assert.Null(oMesh.Material);
			// A mesh built without a material has a null Material, and the scene still holds a
			// default material with alpha 1 at index 0.
			Assert.Equal(1, oScene.Materials[0].Alpha);
			Assert.Same(oMesh, oScene.Children[0]);

			Light oLight = new Light(oScene);
			Assert.Same(oLight, oScene.Lights[0]);
			oLight.Enabled = false;
			// Disabling a light removes it from the scene's light list.
			Assert.Empty(oScene.Lights);
		}

		[Fact]
		public void AseLoaderReadsMeshesAndMaterials()
		{
			string strFolder = Path.Combine(Path.GetTempPath(), "ase-" + Guid.NewGuid());
			Directory.CreateDirectory(strFolder);
			File.WriteAllText(Path.Combine(strFolder, "two.ase"),
				"*3DSMAX_ASCIIEXPORT\t200\n*MATERIAL_LIST {\n\t*MATERIAL_COUNT 2\n" +
				"\t*MATERIAL 0 {\n\t\t*MATERIAL_NAME \"Red\"\n\t\t*MATERIAL_AMBIENT 0.1 0.0 0.0\n" +
				"\t\t*MATERIAL_DIFFUSE 0.8 0.0 0.0\n\t\t*MATERIAL_TRANSPARENCY 0.25\n\t}\n" +
				"\t*MATERIAL 1 {\n\t\t*MATERIAL_NAME \"Blue\"\n\t\t*MATERIAL_DIFFUSE 0.0 0.0 0.9\n\t}\n}\n" +
				"*GEOMOBJECT {\n\t*NODE_NAME \"Plate\"\n\t*MESH {\n\t\t*MESH_NUMVERTEX 4\n\t\t*MESH_NUMFACES 2\n" +
				"\t\t*MESH_VERTEX_LIST {\n\t\t\t*MESH_VERTEX    0\t-1.5\t-1.0\t0.0\n\t\t\t*MESH_VERTEX    1\t1.5\t-1.0\t0.0\n" +
				"\t\t\t*MESH_VERTEX    2\t1.5\t1.0\t0.0\n\t\t\t*MESH_VERTEX    3\t-1.5\t1.0\t0.0\n\t\t}\n" +
				"\t\t*MESH_FACE_LIST {\n\t\t\t*MESH_FACE    0:    A:    0 B:    1 C:    2 AB:    1 BC:    1 CA:    0\t *MESH_SMOOTHING 1 \t*MESH_MTLID 0\n" +
				"\t\t\t*MESH_FACE    1:    A:    2 B:    3 C:    0 AB:    1 BC:    1 CA:    0\t *MESH_SMOOTHING 1 \t*MESH_MTLID 0\n\t\t}\n" +
				"\t\t*MESH_VERTEXNORMAL 0 0.0 0.0 1.0\n\t}\n\t*MATERIAL_REF 1\n}\n" +
				"*GEOMOBJECT {\n\t*NODE_NAME \"Dot\"\n\t*MESH {\n\t\t*MESH_NUMVERTEX 3\n\t\t*MESH_VERTEX_LIST {\n" +
				"\t\t\t*MESH_VERTEX 0 0 0 5\n\t\t\t*MESH_VERTEX 1 1 0 5\n\t\t\t*MESH_VERTEX 2 0 1 5\n\t\t}\n" +
				"\t\t*MESH_FACE_LIST {\n\t\t\t*MESH_FACE 0: A: 0 B: 1 C: 2 AB: 0 BC: 0 CA: 0\n\t\t}\n\t}\n\t*MATERIAL_REF 0\n}\n");
			string strOld = DataStream.Folder;
			DataStream.Folder = strFolder;
			Scene oScene = new Scene();
			try
			{
				new AseLoader().Load(oScene, "two.ase");
			}
			finally
			{
				DataStream.Folder = strOld;
				Directory.Delete(strFolder, true);
			}

			// The lookups use "plate" and "blue" against the file's "Plate" and "Blue", so these
			// indexers match names regardless of case.
			Mesh oPlate = (Mesh)oScene.Children["plate"];
			Assert.Equal(4, oPlate.Vector.Length);
			Assert.Equal(1.5f, oPlate.Vector[2].X);
			Assert.Equal(1, oPlate.Vector[2].W);
			Assert.Equal(2, oPlate.Face.Count);
			// Only edges flagged 1 in AB, BC or CA become lines: 0-1, 1-2 from face 0 and 2-3, 3-0
			// from face 1, while diagonal 0-2 is flagged 0 both times.
			Assert.Equal(4, oPlate.Line.ToArray().Length);
			Assert.Same(oScene.Materials["blue"], oPlate.Material);
			Assert.Equal(0.9f, oPlate.Material.Diffuse.B);
			Assert.Equal(1, oPlate.Material.Alpha);

			Mesh oDot = (Mesh)oScene.Children["Dot"];
			Assert.Equal(5, oDot.Vector[1].Z);
			Assert.Empty(oDot.Line.ToArray());
			// The Red material's transparency 0.25 becomes alpha 1 - 0.25 = 0.75.
			Assert.Equal(0.75f, oDot.Material.Alpha);
			Assert.Equal(0.8f, oDot.Material.Diffuse.R);
		}

		[Fact]
		public void PictureKeepsRedGreenBlueAlphaInMemoryOrder()
		{
			string strFolder = Path.Combine(Path.GetTempPath(), "pic-" + Guid.NewGuid());
			Directory.CreateDirectory(strFolder);
			using (Bitmap oBitmap = new Bitmap(3, 2))
			{
				oBitmap.SetPixel(2, 1, System.Drawing.Color.FromArgb(0x80, 0x11, 0x22, 0x33));
				oBitmap.Save(Path.Combine(strFolder, "p.png"));
			}
			string strOld = DataStream.Folder;
			DataStream.Folder = strFolder;
			try
			{
				Picture oPicture = new Picture("p.png");
				Assert.Equal(3, oPicture.Width);
				Assert.Equal(2, oPicture.Height);
				// Data is indexed [row, column]; ARGB 80 11 22 33 reads back as 0x80332211, whose
				// little-endian bytes 11 22 33 80 are red, green, blue, alpha.
				Assert.Equal(0x80332211u, oPicture.Data[1, 2]);
				Assert.Equal(0u, oPicture.Data[0, 0]);
			}
			finally
			{
				DataStream.Folder = strOld;
				Directory.Delete(strFolder, true);
			}
		}
	}
}
