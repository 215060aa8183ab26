/*
 * Keeps a scene's materials in the order they were added; Material's constructor and Dispose add
 * and remove entries. The string indexer ignores case, treats a null name as empty, and returns
 * the first match or null.
 */
using System;
using System.Collections;

namespace Meltevio.Space
{
	public class MaterialList
	{
		private ArrayList m_oList = new ArrayList();
		
		internal void Add ( Material oMaterial ){ this.m_oList.Add(oMaterial); }
		
		internal void Remove ( Material oMaterial ){ this.m_oList.Remove(oMaterial); }
		
		public int Count{ get{ return this.m_oList.Count; } }
		
		public Material this[int i]
		{ get{ return (Material)m_oList[i]; } }
		
		public Material this[String strName]
		{
		    get
		    {
				strName = strName.ToLower();
				for( int i = 0; i < this.m_oList.Count; i++ )
				{
					if( (((Material)this.m_oList[i]).Name+"").ToLower() == strName )
					{
						return (Material)this.m_oList[i];
					}
				}
				return null;
			}
		}
	}
}
