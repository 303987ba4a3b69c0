/*
 * Names each label "DL" plus a hex serial from a static counter starting at 100: first "DL64",
 * then "DL65".
 */
using System;
using System.Text;

	class LineLabel
	{
		String name;
		LineArea line;
		
		public LineLabel(LineArea line)
		{
			this.line = line;
			StringBuilder sb = new StringBuilder();
			sb.Append("DL").Append(System.Convert.ToString(nextId++, 16));
			name = sb.ToString();
		}
	
		public String getName()
		{
			return name;
		}
		
		public LineArea getLine()
		{
			return line;
		}
		static private long nextId = 100;
	}
