internal partial interface IPdfResource {
	bool hasBeenWrittenToFile();
	void setWrittenToFile(bool b);
	void freeSpace();
}
