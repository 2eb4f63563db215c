/*
 * Keeps an ordered list of products picked for directory analysis, each wrapped with the machine
 * information and a running index. Keeps every product's m_AddedToDirAnalysisBucket flag equal to
 * its membership.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalraVex
{
    public class DirectoryAnalysis
    {

        #region Member variables

        public System.Collections.ArrayList m_arrDirAnalysisBuck = new System.Collections.ArrayList();
        /// <summary>
        /// Last index handed out; indices start at 1 and are not reused until ClearBucket, so
        /// adding three, removing 2 and adding again gives 4.
        /// </summary>
        int m_Index = 0;

        #endregion

        public DirectoryAnalysis()
        {
        }

        public void AddToBucket(AllMachineInformation objAllMachineInfo, Product objProduct)
        {
            m_Index = m_Index + 1;
            objProduct.m_AddedToDirAnalysisBucket = true;
            m_arrDirAnalysisBuck.Add ( new DalraVex.DirectoryAnalysisBucket( ref objAllMachineInfo , ref objProduct , m_Index));
        }

        public void  RemoveFromBucket (int index )
        {
            foreach (DirectoryAnalysisBucket objDirInfoBucket in m_arrDirAnalysisBuck )
            {
                if (objDirInfoBucket.m_Index == index )
                {
                    objDirInfoBucket.m_Product.m_AddedToDirAnalysisBucket = false;
                    // Returning right after Remove matters: continuing the foreach over the
                    // changed ArrayList would throw.
                    m_arrDirAnalysisBuck.Remove(objDirInfoBucket);
                    return ;
                }
            }
        }

        public void  ClearBucket ()
        {
            foreach (DirectoryAnalysisBucket objDirInfoBucket in m_arrDirAnalysisBuck )
            {
                objDirInfoBucket.m_Product.m_AddedToDirAnalysisBucket = false;
            }
            // Flags are reset before the list is cleared, since afterwards the products are no
            // longer reachable from here.
            m_arrDirAnalysisBuck.Clear();
            m_Index = 0; 
        }
    }
}
