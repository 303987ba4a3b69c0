/*
 * Contract for PDF resources that record whether they were written and can release memory.
 */
using xslfo.collections;

internal interface IPdfResource {
	bool hasBeenWrittenToFile();
	void setWrittenToFile(bool b);
	void freeSpace();
 }
