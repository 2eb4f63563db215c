/*
 * Holds one question: its type, its text, a multiline height kept as a string, and its answer. It
 * also keeps references to the controls built for it. Both constructors set all four strings, and
 * the control fields start as null.
 */
using System.Windows.Forms;

namespace DalraVex
{
	public class Questioners
	{
		public Questioners()
		{
			m_Type = "";
			m_Question = "";
			m_MultilineHeight = "0";
			m_Answer = "";
		}

		public Questioners(string QuestionersType, string Question, string MultilineHeight, string Answer)
		{
			m_Type = QuestionersType;
			m_Question = Question;
			m_MultilineHeight = MultilineHeight;
			m_Answer = Answer;
		}
		
		public string m_Question = "";
		public string m_Type = "";
		public string m_MultilineHeight = "0";
		public string m_Answer = "";	
		
		public Control m_ControlPrimary = null;
		public Control m_ControlSecondary = null;
		public Control m_DeleteControl = null;
	}
}
