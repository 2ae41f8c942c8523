var GlobalPPTInfo = {}
