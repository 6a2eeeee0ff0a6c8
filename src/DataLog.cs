using System;
using System.IO;
using System.Text;

//Used to log data to a file and create a string for display on the GUI.  
//All variables are publicly accessible.
//This object should be created at the highest level of each test plan and passed to test 
//routines as required.

//To use this object, first create it by providing the maximum number of tests that may be run.  
//Next, use createHeader() to create a new log of results.  Then, use logDataItems() to log those items 
//determined by your needs and enabled by the logger's public members. For each subtest that may be logged, 
//there is an associated public array.  To log a subtest's data, simply provide an index into those arrays.
//Subtest headers and the test's footer are also logged at the point in the log where they are called.

//When done logging, call closeDataLog to clean up the log a make sure the buffer is flushed.

namespace PowerAmpDemoNS
{
	public class DataLog
	{
		private System.IO.TextWriter logFile;
		private System.Text.StringBuilder loggingString = new System.Text.StringBuilder();
		private System.Text.StringBuilder headerString = new System.Text.StringBuilder();
		private System.Text.StringBuilder testHeaderString = new System.Text.StringBuilder();
		private System.Text.StringBuilder freqHeaderString = new System.Text.StringBuilder();
		private int dutCount = 0;

		public string resultsString;
		public string tstName;
		public string freqString;
		public bool loggingData = false;
		public bool generateHeader = false;
		public bool updateResultWindow = true;

		public double[] inputPower;
		public double[] gain;
		public double[] chanPower;
		public double[,] measAcpr;
		public bool[] chanPowerOverload;
		public bool[,] measAcprOverload;
		public int[] servoCount;

		public string[] testName;
		public bool[] testExecuted;
		public double[] evm;
		public double[] symClkErr;
		public double[] dcLeakage;
		public double[,] semMargin;
		public double[] harm2;
		public double[] harm3;
		public double[] couplerPout;
		public double[] txLeakage;
		public double[,] measCurr;
		public double[,] measQCurr;
		public double[] pae;

		public int testIndex = 0;

		//Constructor
		public DataLog(int numTests, int maxAcprMeas, int numCurrMeas)
		{
			inputPower = new double[numTests];
			gain = new double[numTests];
			chanPower = new double[numTests];
			measAcpr = new double[numTests, maxAcprMeas];
			chanPowerOverload = new bool[numTests];
			measAcprOverload = new bool[numTests, maxAcprMeas];
			servoCount = new int[numTests];
			testName = new string[numTests];
			testExecuted = new bool[numTests];
			measCurr = new double[numTests, numCurrMeas];
			measQCurr = new double[numTests, numCurrMeas];
			pae = new double[numTests];
			evm = new double[numTests];
			symClkErr = new double[numTests];
			dcLeakage = new double[numTests];
			semMargin = new double[numTests, maxAcprMeas];
			harm2 = new double[numTests];
			harm3 = new double[numTests];
			couplerPout = new double[numTests];
			txLeakage = new double[numTests];
		}

		//Open a log file to log results to
		public void openDataLog(String filePath, String fileName)
		{
			// Create a file path from the user inputs
			string fullFilePath;
			fullFilePath = Path.Combine(filePath, fileName);

			//Create a writer to log data with
			logFile = new System.IO.StreamWriter(fullFilePath, false);
		}

		//Call this to create a log with a new header when done logging data.  
		//This object will always log data while it is enabled.  Disable it when
		//not needed and it will stop logging until the next call.
		public void createHeader(int numReps)
		{
			// Buffers are reset only while logging is enabled. Otherwise the previous header state
			// stays as it was.
			if (loggingData)
			{
				loggingString.Remove(0, loggingString.Length);
				// The leading comma leaves column A empty in the data row to match the "Step,"
				// header cell.
				loggingString.Append(",");
				generateHeader = true;
				headerString.Remove(0, headerString.Length);
				testHeaderString.Remove(0, testHeaderString.Length);
				freqHeaderString.Remove(0, freqHeaderString.Length);
				testHeaderString.Append("Test,");
				freqHeaderString.Append("Freq (MHz),");
				headerString.Append("Step,");
			}
			// dutCount is set even when logging is off, and it decides how many rows the footer
			// formulas cover.
			dutCount = numReps;
		}

		//Call this to start logging a subtest result, or to start a new test for
		//test and subtest headers
		public void logDataItems(String[] dataNames, String[] unitNames, String[] numFormats, double[] dataValues)
		{
			// The four arrays are read in parallel by index, so each must be at least as long as
			// dataNames.
			for (int i = 0; i < dataNames.Length; i++)
			{
				if (updateResultWindow == true)
				{
					resultsString = resultsString + dataNames[i] + "     " + dataValues[i].ToString(numFormats[i]) + " " + unitNames[i] + System.Environment.NewLine;
				}

				// While a header is being built, each logged value adds one column to all three
				// header lines. This keeps them aligned with the data row.
				if (generateHeader == true)
				{
					headerString.Append(dataNames[i] + ",");
					freqHeaderString.Append(freqString + ",");
					testHeaderString.Append(tstName + ",");
				}

				if (loggingData == true)
					loggingString.Append((dataValues[i]).ToString(numFormats[i]) + ",");
			}
		}

		//Call this inside a subtest to print its logging string

		private void logLine(String dataLine)
		{
			logFile.Write(dataLine);
		}

		//Call when done logging
		public void closeDataLog()
		{
			// Closing the writer flushes any buffered rows. Rows logged before this call may not
			// be in the file yet.
			logFile.Close();
		}

		public void addResultsHeader(string testName)
		{
			resultsString = resultsString + System.Environment.NewLine + testName + ":" + System.Environment.NewLine;
		}

		public void addResultsFooter(string testName, Int64 testTime_ms)
		{
			resultsString = resultsString + System.Environment.NewLine + testName + " Elapsed Time:  "
				+ testTime_ms.ToString() + System.Environment.NewLine + System.Environment.NewLine;

			if (loggingData == true)
				loggingString.Append(testTime_ms.ToString() + ",,");

			if (generateHeader == true)
			{
				headerString.Append("Time,,");
				testHeaderString.Append(tstName + ",,");
				freqHeaderString.Append(",,");
			}
		}

		public void nextTest()
		{
			// testIndex is the index into the per-test arrays for the next test.
			testIndex++;
			if(updateResultWindow)
				resultsString += System.Environment.NewLine;
		}

		public void endDutLog()
		{
			// Write out headers and column statistics
			if (loggingData == true)
			{
				if (generateHeader == true)
				{
					// Log headers before first row
					testHeaderString.Append(System.Environment.NewLine);
					logLine(testHeaderString.ToString());
					freqHeaderString.Append(System.Environment.NewLine);
					logLine(freqHeaderString.ToString());
					headerString.Append(System.Environment.NewLine);
					logLine(headerString.ToString());
					// Headers and footers are written only once per header cycle. Later calls to
					// endDutLog write data rows only.
					generateHeader = false;

					// Create A1 style column labels
					string[] headers = headerString.ToString().Split(',');
					// The header ends with "," plus a newline, so the last split element is only
					// the newline and is dropped from the count.
					int headerLength = headers.Length - 1;
					// headerString is reused as a buffer for each footer row after the header has
					// been written.
					headerString.Remove(0, headerString.Length); // Clear for our footers
					string[] colLabels = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
					string[] cellLabels = new string[headerLength];
					// This builds spreadsheet column names A..Z, then AA..ZZ, then AAA onward. For
					// example, index 26 gives "AA" and index 27 gives "AB".
					for (int hIndex = 0, subCount = -1, superCount = -1, labelIndex = 0; hIndex < headerLength; hIndex++)
					{
						if (subCount < 0)
							cellLabels[hIndex] = colLabels[labelIndex];
						else
						{
							if (superCount < 0)
								cellLabels[hIndex] = colLabels[subCount] + colLabels[labelIndex];
							else
								cellLabels[hIndex] = colLabels[superCount] + colLabels[subCount] + colLabels[labelIndex];
						}

						labelIndex++;
						if (labelIndex >= colLabels.Length)
						{
							labelIndex = 0;
							subCount++;
						}
						// After ZZ, the middle letter wraps to A and a third leading letter is
						// added.
						if (subCount >= colLabels.Length)
						{
							labelIndex = 0;
							subCount = 0;
							superCount++;
						}
					}

					// Add footers for column statistics
					string[] footers = { "MAX", "MIN", "AVERAGE", "STDEV", "RANGE" };
					// Rows 1-3 hold the three header lines and rows 4-8 hold the five footers, so
					// data rows start at row 9 (4 + 5). With dutCount = 10 the formulas span rows
					// 9 to 19.
					int firstDataRow = 4 + footers.Length, lastDataRow = firstDataRow + dutCount;
					foreach (string footer in footers)
					{
						headerString.Append(footer + ",");

						// Column 0 holds the row label ("Step" or the footer name). The loop stops
						// one short of headerLength, so the last header element gets no formula.
						for (int colIndex = 1; colIndex < headerLength - 1; colIndex++)
						{
							// Empty header cells come from the ",," gap after each "Time" column,
							// and they stay blank in every footer row.
							if (headers[colIndex] == "")
								headerString.Append(",");
							else if (footer != "RANGE")
								headerString.Append("=" + footer + "(" + cellLabels[colIndex] + firstDataRow + ":" + cellLabels[colIndex] + lastDataRow + "),");
							else
								headerString.Append("=" + cellLabels[colIndex] + "4-" + cellLabels[colIndex] + "5,");
						}
						headerString.Append(System.Environment.NewLine);
						logLine(headerString.ToString());
						headerString.Remove(0, headerString.Length); // Clear for next row
					}
				}

				// Log a row
				loggingString.Append(System.Environment.NewLine);
				logLine(loggingString.ToString());
				loggingString.Remove(0, loggingString.Length);
				// Each row starts with an empty first cell so that values line up under the
				// "Step," header column.
				loggingString.Append(",");
			}
		}

		public void WriteArray(String filePath, String fileName, double[] dataArray)
		{
			// Create a file path from the user inputs
			string fullFilePath;
			fullFilePath = Path.Combine(filePath, fileName);

			//Create a writer to log data with
			System.IO.StreamWriter doubleArrayFile = new System.IO.StreamWriter(fullFilePath, false);

			//write array to file
			for (int count = 0; count < dataArray.Length; count++)
			{
				// Values are rounded to two decimals, so finer resolution is lost in this file.
				doubleArrayFile.WriteLine(dataArray[count].ToString("0.00"));
			}

			doubleArrayFile.Close();

		}

		public void Write89600file(String filePath, String fileName, double[] dataArray, double centerFreq, double sampleRate)
		{
			// Create a file path from the user inputs
			string fullFilePath;
			fullFilePath = Path.Combine(filePath, fileName);

			//Create a writer to log data with
			System.IO.StreamWriter iqFile = new System.IO.StreamWriter(fullFilePath, false);

			//write some header information if desired
			iqFile.WriteLine("InputCenter" + '\t' + centerFreq.ToString());
			iqFile.WriteLine("InputZoom" + '\t' + "TRUE");
			iqFile.WriteLine("InputRefImped" + '\t' + "50.0");
			iqFile.WriteLine("XStart" + '\t' + "0.0");
			// XDelta is the sample period. For example, a sampleRate of 1e6 gives 1e-06.
			iqFile.WriteLine("XDelta" + '\t' + (1 / sampleRate).ToString());
			iqFile.WriteLine("YScale" + '\t' + "1.0");

			//write array to file
			for (int count = 0; count < dataArray.Length; count = count + 2)
			{
				iqFile.WriteLine(dataArray[count].ToString("0.000000") + '\t' + dataArray[count + 1].ToString("0.000000"));
			}

			iqFile.Close();

		}

	}
}
