/*
 * Pairs one product with the machine information it came from and the index DirectoryAnalysis gave
 * it.
 */
namespace DalraVex
{
    public class DirectoryAnalysisBucket
    {
        #region Member Variables
        public AllMachineInformation m_AllMachineInfo;
        public Product m_Product ;
        public int m_Index;
        /// <summary>
        /// Not set by the constructor; it stays null until assigned elsewhere.
        /// </summary>
        public  System.Windows.Forms.ListView m_listViewFileAnalysis;
        #endregion
        public DirectoryAnalysisBucket(ref AllMachineInformation objAllMachineInfo, ref Product objProduct, int iIndex )
        {
            m_AllMachineInfo = objAllMachineInfo;
            m_Product = objProduct;
            m_Index = iIndex;
        }

  }
}
